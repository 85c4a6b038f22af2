/*
 * Applies the results of purchases and shares to saved player data in PlayerPrefs. BuyCornsSuccess
 * adds purchased coins. ShareSuccess records today as the share day, pays a fixed reward and flags
 * that a share happened. It passes the platform code to SetShareBtnGray, which swaps that
 * platform's button art and stores the code for LanguageController.
 */
using UnityEngine;

public class IAPSuccessCallback : MonoBehaviour {
	
	/// <summary>
	/// Used as four pairs in the order Facebook, Twitter, Sina, Tencent; in each pair the even
	/// entry is hidden and the odd one shown. Indexes run up to 7, so eight entries are needed.
	/// </summary>
	public GameObject[] SharePlatForm;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void BuyCornsSuccess(string CornsNum)
	{
		// The argument is a decimal count, and each unit adds 1000 to CornScore, so "5" adds 5000.
		// int.Parse throws on text that is not a number, and the score is then left unchanged.
		int num = int.Parse(CornsNum);
		int score = PlayerPrefs.GetInt("CornScore",0);
		score += num * 1000;
		PlayerPrefs.SetInt("CornScore",score);
	}
	
	private void ShareSuccess(string CornsNum)
	{
		
		ShareViewController tag = this.gameObject.GetComponentInChildren<ShareViewController>();
		if ( tag ){
		    tag.ShowShareSuccessTag();
	    }   
	    // ShareTime holds DayOfYear (1 to 366). LanguageController compares it with today's day to
	    // decide whether the per-platform share keys still count.
	    PlayerPrefs.SetInt("ShareTime", System.DateTime.Now.DayOfYear);
	    
	    int shareTag =  int.Parse( CornsNum );
	    SetShareBtnGray ( shareTag );
	    
	    // The reward is fixed at 6 * 100 = 600 coins per share, whatever the platform.
	    int num = 6;
		int score = PlayerPrefs.GetInt("CornScore",0);
		score += num * 100;
		PlayerPrefs.SetInt("CornScore",score);
		
		PlayerPrefs.SetInt("shared", 1);
	}
	
	/// <summary>
	/// Codes 1 to 4 match the platform numbers BtnShareInShopShow passes for Facebook, Twitter,
	/// Sina and Tencent. The stored value is the code itself, which LanguageController compares
	/// with its SharePlatform digits. Any other code changes nothing.
	/// </summary>
	private void SetShareBtnGray(int shareTag)
	{
	   if (shareTag == 1) 
	   {
		   SharePlatForm[0].renderer.enabled = false;
		   SharePlatForm[1].renderer.enabled = true;
		   PlayerPrefs.SetInt("SharePlat_fb", shareTag);
	   }
	   else if (shareTag == 2)
	   {
		   SharePlatForm[2].renderer.enabled = false;
		   SharePlatForm[3].renderer.enabled = true;
		   PlayerPrefs.SetInt("SharePlat_twitter", shareTag);	   
		
	   }
	   
	   if (shareTag == 3)
	   {
		   SharePlatForm[4].renderer.enabled = false;
		   SharePlatForm[5].renderer.enabled = true;	
		   PlayerPrefs.SetInt("SharePlat_sina", shareTag);		   
	   }
	   else if (shareTag == 4)
	   {
		   SharePlatForm[6].renderer.enabled = false;
		   SharePlatForm[7].renderer.enabled = true;	
		   PlayerPrefs.SetInt("SharePlat_tencent", shareTag);	
		   
	   }
	}
	
	
}
