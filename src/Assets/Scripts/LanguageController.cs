/*
 * Switches one item's price display between a RMB tag, an other-currency tag and a gray variant of
 * each. Start picks the price tag by device language. Every Update clears the per-platform share
 * keys when the recorded share day is not today, then recomputes which of the four tags is
 * visible. SharePlatform packs two platform codes in decimal: the tens digit is checked against
 * the Facebook or Twitter code, and the ones digit against the Sina or Tencent code.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour {
	public GameObject priceTagRMB;
	public GameObject priceTagOther;
	public GameObject grayTagRMB;
	public GameObject grayTagOther;
	/// <summary>
	/// For example, 13 stands for Facebook (1) on non-Chinese devices and Sina (3) on Chinese ones.
	/// </summary>
	public int SharePlatform;
	// Use this for initialization
	void Start () {
		if ( Application.systemLanguage.ToString().Equals( "Chinese" ) )
		{
			
			priceTagRMB.renderer.enabled = true;
			priceTagOther.renderer.enabled = false;
			
		} else 
		{
			
			priceTagRMB.renderer.enabled = false;
			priceTagOther.renderer.enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// A missing ShareTime reads as -1, which never equals a day of year, so the keys keep
		// being cleared until a share is recorded.
		if ( PlayerPrefs.GetInt("ShareTime", -1) != System.DateTime.Now.DayOfYear )
		{
			PlayerPrefs.DeleteKey("SharePlat_sina");
			PlayerPrefs.DeleteKey("SharePlat_tencent");
			PlayerPrefs.DeleteKey("SharePlat_fb");
			PlayerPrefs.DeleteKey("SharePlat_twitter");
		} 
		
		grayBtnUpdate( PlayerPrefs.GetInt("ShareTime", -1) );
		
	}
	
	private void grayBtnUpdate(int dayOfYear)
	{
		if ( Application.systemLanguage.ToString().Equals( "Chinese" ) ){
			
			int newsina = PlayerPrefs.GetInt("SharePlat_sina", -1);
			int newtencent = PlayerPrefs.GetInt("SharePlat_tencent", -1);
			
			// A Sina match alone grays the tag, while a Tencent match also requires the stored
			// share day to be today. For example, with SharePlatform 24 and SharePlat_tencent
			// stored as 4 today, 24 % 10 = 4 matches and the gray RMB tag shows.
			if ( SharePlatform % 10 == newsina  || (SharePlatform % 10 ==  newtencent && System.DateTime.Now.DayOfYear == dayOfYear ) )
			{
				grayTagRMB.renderer.enabled = true;
			    grayTagOther.renderer.enabled = false;
				priceTagRMB.renderer.enabled = false;
			    priceTagOther.renderer.enabled = false;
			} else 
			{
				grayTagRMB.renderer.enabled = false;
			    grayTagOther.renderer.enabled = false;
				priceTagRMB.renderer.enabled = true;
			    priceTagOther.renderer.enabled = false;
			}
			
			 		
		} else 
		{
			int newfb = PlayerPrefs.GetInt("SharePlat_fb", -1);
			int newtwitter = PlayerPrefs.GetInt("SharePlat_twitter", -1);
			// Integer division keeps only the tens digit: 24 / 10 = 2, which matches a stored
			// SharePlat_twitter of 2 when the share day is today.
			if ( SharePlatform / 10  == newfb  || (SharePlatform / 10 == newtwitter && System.DateTime.Now.DayOfYear == dayOfYear ) )
			{
				grayTagRMB.renderer.enabled = false;
			    grayTagOther.renderer.enabled = true;
				priceTagRMB.renderer.enabled = false;
			    priceTagOther.renderer.enabled = false;
			} else
			{
			    grayTagRMB.renderer.enabled = false;
			    grayTagOther.renderer.enabled = false;
				priceTagRMB.renderer.enabled = false;
			    priceTagOther.renderer.enabled = true;
			}
			

		}
		
		
		
	} 
}
