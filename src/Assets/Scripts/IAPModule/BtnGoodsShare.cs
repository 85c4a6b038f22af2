/*
 * A share button. shareTag 0 or 1 picks a pair of iOSShareLink calls, and a Chinese system
 * language picks the first call of each pair. When PlayerPrefs holds a specific value for that
 * platform and ShareTime equals today's day of year, the button shows ShowShareMoreThanOneTag
 * instead of sharing.
 */
using UnityEngine;

public class BtnGoodsShare : BtnGoodsBase {

	public GameObject shareViewCon;
	public int shareTag;
	
	// Use this for initialization
	void Start () {
		base.BaseStart();
	}

	// Update is called once per frame
	void Update () {
		base.BaseUpdate();
	}
	
	public override void PushFunction()
	{
		
	}
	
	public override void ReleaseFunction()
	{
		
		// The -1 default never equals DayOfYear, which runs 1..366, so the day check cannot block
		// before a ShareTime value is saved.
		int iShareTimeDay = PlayerPrefs.GetInt("ShareTime",-1);
		
		if (shareTag == 0)
		{
			if (Application.systemLanguage.ToString().Equals("Chinese"))
			{
				int iSinaPlat = PlayerPrefs.GetInt("SharePlat_sina", -1);
				if (iSinaPlat == 3)
				{
					if (iShareTimeDay == System.DateTime.Now.DayOfYear)
					{
						ShareViewController ShareCon = shareViewCon.GetComponent<ShareViewController>();
						// A missing ShareViewController still returns without sharing.
						if (ShareCon)
						{
							ShareCon.ShowShareMoreThanOneTag();
						}
						return;
					}
				}
				
				iOSShareLink.ShareSina();
			}
			else
			{
				int iFacebookPlat = PlayerPrefs.GetInt("SharePlat_fb", -1);
				if (iFacebookPlat == 1)
				{
					if (iShareTimeDay == System.DateTime.Now.DayOfYear)
					{
						ShareViewController ShareCon = shareViewCon.GetComponent<ShareViewController>();
						if (ShareCon)
						{
							ShareCon.ShowShareMoreThanOneTag();
						}
						return;
					}
				}
				
				iOSShareLink.ShareFaceBook();
				
			}
		}
		else if (shareTag == 1)
		{
			
			if (Application.systemLanguage.ToString().Equals("Chinese"))
			{
				int iTencentPlat = PlayerPrefs.GetInt("SharePlat_tencent", -1);
				if (iTencentPlat == 4)
				{
					if (iShareTimeDay == System.DateTime.Now.DayOfYear)
					{
						ShareViewController ShareCon = shareViewCon.GetComponent<ShareViewController>();
						if (ShareCon)
						{
							ShareCon.ShowShareMoreThanOneTag();
						}
						return;
					}
				}
				
				iOSShareLink.ShareTencent();
			}
			else
			{
				int iTwitterPlat = PlayerPrefs.GetInt("SharePlat_twitter", -1);
				if (iTwitterPlat == 2)
				{
					if (iShareTimeDay == System.DateTime.Now.DayOfYear)
					{
						ShareViewController ShareCon = shareViewCon.GetComponent<ShareViewController>();
						if (ShareCon)
						{
							ShareCon.ShowShareMoreThanOneTag();
						}
						return;
					}
				}
				
				iOSShareLink.ShareTwitter();
			}
		}
	}
}
