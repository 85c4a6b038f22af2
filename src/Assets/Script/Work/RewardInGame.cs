/*
 * Each frame reads the distance display and checks two rewards. Distance milestones show a log and
 * add a tenth of the distance to CornScore. A one-time best-distance tag appears once the run
 * reaches the saved BestDis.
 */
using UnityEngine;
using System.Linq;
public class RewardInGame : MonoBehaviour {
	
	public AnimReward rewardlog;
	public HigherDisTag higherdis;
	
	//控制玉米奖励机制
	Numbers disScoreInTime ;
	int[] sectionInDis;
	//上一次玉米奖励的距离，防止出现玉米渲染同成了一个gameobject的情况
	int rewardlogDis=-1;
	//标记是否奖励过破纪录
	bool rewardlogMax = false;
	
	// Use this for initialization
	void Start () {
		//玉米斗奖励参数记录当前距离
		disScoreInTime =GameObject.FindGameObjectWithTag("DisScore").GetComponent<Numbers>();
		sectionInDis =new int[] {2500,4000,5000,7000,10000,15000,20000,25000,30000};
		//上一次奖励的距离设定为-1
		rewardlogDis=-1;
		rewardlogMax = false;

	}
	
	// Update is called once per frame
	void Update () {

		int distanceInGame =disScoreInTime.number;
		CalculateCornsNum(distanceInGame);
		ReachMaxDis(distanceInGame);
	}
	//distance reward stage
	void GetRewardCorns(int corns_nums)
	{
		PlayerPrefs.SetInt("CornScore", PlayerPrefs.GetInt("CornScore",0)+corns_nums);
	}
	//距离奖励提示:
	//2000以内每500显示一次；2000~30000在预定义的距离显示；大于30000时每5000显示一次。
	void CalculateCornsNum(int distance)
	{
		// A milestone needs the distance to equal its value on some frame; rewardlogDis keeps one
		// value from paying twice on later frames.
		if(rewardlogDis==distance)
		{
			return;
		}
		
		if(distance>0 && distance<2000)
		{
			// Below 2000, every 500 counts, so 1500 shows a log and adds 150 corns.
			if(distance%500==0)
			{
				rewardlog.SetDistanceLog(distance);
				rewardlog.RewardblankShow();
				rewardlogDis=distance;
			}
		}else if(2000<distance && distance<=30000)
		{
			
			// From 2000 to 30000 only the listed distances count, e.g. 10000 adds 1000 corns.
			if(sectionInDis.Contains(distance))
			{
				rewardlog.SetDistanceLog(distance);
				rewardlog.RewardblankShow();
				rewardlogDis=distance;
			}
			
		}else if(distance>30000)
		{
			// Past 30000 every further 5000 counts, such as 35000 and 40000.
			if((distance-30000)%5000==0)
			{
				rewardlog.SetDistanceLog(distance);
				rewardlog.RewardblankShow();
				rewardlogDis=distance;
			}
		}else
		{}
		
		if(rewardlogDis==distance)
		{
			GetRewardCorns(distance/10);
		}
	}
	//打破当前纪录，显示特效
	void ReachMaxDis(int distance)
	{
		if(rewardlogMax)
		{
			return;
		}
		// With no saved record, BestDis is 0 and the tag never shows.
		if(distance>= PlayerPrefs.GetInt("BestDis",0)  && PlayerPrefs.GetInt("BestDis",0)>0)
		{
			rewardlogMax = true;
			higherdis.ShowHigherDisTag();
			Debug.Log("Reward:......"+distance);
		}
	}
	
	
}
