/*
 * Static bridge from C# to native sharing and in-app-purchase functions. Each extern is bound with
 * DllImport("__Internal"), which resolves against code statically linked into the iOS player
 * rather than a separate library. The externs are private, so game scripts go through the public
 * static methods. For example, BtnShareInShopShow calls ShareInShopShow with a platform number,
 * scene 2 and type 0.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iOSShareLink{

	[DllImport ("__Internal")]
	private static extern void _showShareViewFaceBook();
	
	[DllImport ("__Internal")]
	private static extern void _showShareViewTwitter();
	
	[DllImport ("__Internal")]
	private static extern void _showShareViewSina();
	
	[DllImport ("__Internal")]
	private static extern void _showShareViewTencent();
	
	[DllImport ("__Internal")]
	private static extern void _iapConnectionCancel();
	
	/// <summary>
	/// Each of the three share entry points takes three ints: a platform number, a scene number,
	/// and a scene-specific value (a score, a land type or an item type).
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _shareGame(int str_platformType, int str_shareSceneType, int str_shareScore);
	
	[DllImport ("__Internal")]
	private static extern void _sharePause(int str_platformType, int str_shareSceneType, int str_landType);
	
	[DllImport ("__Internal")]
	private static extern void _shareShopShow(int str_platformType, int str_shareSceneType, int str_Type);

	public static void ShareFaceBook(){
	}
	
	public static void ShareTwitter(){
	}
	
	public static void ShareSina(){
	}
	
	public static void ShareTencent(){
	}	
	
	public static void CancelIAPconnect(){
	}

	public static void ShareInGame(int str_platformType, int str_shareSceneType, int str_shareScore){
	}

	public static void ShareInPause(int str_platformType, int str_shareSceneType, int str_landType){
	}	
	
	public static void ShareInShopShow(int str_platformType, int str_shareSceneType, int str_Type){
	}
}
