/*
 * Share button for the shop screen. A press plays a UI click sound through the Audio-tagged
 * object, and a release forwards the chosen platform to iOSShareLink.ShareInShopShow, always with
 * scene argument 2 and type 0.
 */
using UnityEngine;

public class BtnShareInShopShow : BtnNormalBase {

	//shareTag: 0:facebook 1:twitter 3:sina 4:tencent 5:wechat
	public int shareTag;
	
	// Use this for initialization
	void Start () {
		BaseStart ();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate ();
	}

	public override void PushFunction () {
		GameObject audio = GameObject.FindWithTag("Audio");
		Audio audioObj = audio.GetComponent<Audio>();
		audioObj.PlayOneShot( (int)sound_type.ui_menu_button_02 );
	}
	
	/// <summary>
	/// shareTag 0 and 1 become platforms 1 and 2, and 3, 4 and 5 pass through unchanged. Tag 2 or
	/// any other value makes no call. For example, shareTag 0 calls ShareInShopShow(1, 2, 0).
	/// </summary>
	public override void ReleaseFunction(){
	    
		if( shareTag == 0)
		{
		   iOSShareLink.ShareInShopShow( 1,2,0);
		} else if (shareTag == 1 )
		{
			iOSShareLink.ShareInShopShow( 2,2,0);
		}
				

	    if (shareTag == 3)
		{
		   iOSShareLink.ShareInShopShow( 3,2,0);
		} else if (shareTag == 4 )
		{
			iOSShareLink.ShareInShopShow( 4,2,0);
		} else if (shareTag == 5)
		{
			iOSShareLink.ShareInShopShow( 5,2,0);
		    
		}


	}

}
