using UnityEngine;
using System;

public class RewardInDay : MonoBehaviour {
	
	public GiftSelector today_gifts;
	public int[] today_reward;
	// Use this for initialization
	void Start () {
		//创建id对应数组
		today_reward=new int[3];
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//show selected GiftSet and record its gainer
	public void ShowRewardInDay()
	{
		// Shows at most once per day of year stored under RewardInDay. The -1 default makes a
		// missing key always show.
		if(System.DateTime.Now.DayOfYear!=PlayerPrefs.GetInt("RewardInDay",-1))
		{
			SelectGiftToShow();
			this.transform.position=Vector3.zero;
		}
		
	}
	//select the gift sets to show and set its property,meanwhile record its information
	void SelectGiftToShow()
	{
		// Tiers 0 to 4; any other stored value gets the top tier's gifts.
		int giftIndex=PlayerPrefs.GetInt("GiftInNext");
		int giftcount;
		int[] giftype;
		int[] giftnum;
		
		
		
		switch(giftIndex)
		{
			case 0:
				{
					
					giftcount =1;
					giftype=new int[1]{0};
					giftnum =new int[1]{200};
					break;
				}
					
			case 1:
				{
					giftcount =2;
					giftype=new int[2]{0,1};
					giftnum =new int[2]{300,2};
					break;
				}
					
			case 2:giftcount =2;
				giftype=new int[2]{0,1};
				giftnum =new int[2]{500,2};
				break;
			case 3:giftcount =2;
				giftype=new int[2]{0,1};
				giftnum =new int[2]{600,5};
				break;
			case 4: giftcount =2;
				giftype=new int[2]{0,1};
				giftnum =new int[2]{1000,5};
				break;
			default:giftcount =2;
				giftype=new int[2]{0,1};
				giftnum =new int[2]{1000,5};
				break;
				
		}
		
		today_gifts.SetGiftsShow(giftcount,giftype,giftnum);
		WillGetRewardGiftToday(giftcount,giftype,giftnum);
		
	}	
	//record the gift which player will get in next day at today
	void WillGetRewardGiftToday(int giftcount,int[] giftype,int[] giftnum)
	{
		for (int j=0;j<giftcount;j++)
		{
			// Indexed by gift type, so types must lie in 0..2 and Start must have run.
			today_reward[giftype[j]]=giftnum[j];
		}
	}
	
}
