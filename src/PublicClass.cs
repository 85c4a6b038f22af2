/*
 * Static helpers for achievements and corn prices, reading saved counters from PlayerPrefs and
 * per-run values from TempValue. GetAchieveLeftValue first checks the saved completion percentage,
 * then returns how much is still needed for the given achievement, clamped at 0, or the codes -1
 * done, -2 no longer possible this run, and -10 unknown. The range predicates classify achievement
 * indices by number only.
 */
using UnityEngine;

public class PublicClass {
	
	//是否点击当前推荐的成就
	public static bool IsPushingTheAchievement(int num){
		// Unset slots read as -1, so asking about -1 matches any slot that was never saved.
		int[] t = {PlayerPrefs.GetInt("pushingAchievementEntry0",-1),
					PlayerPrefs.GetInt("pushingAchievementEntry1",-1),
					PlayerPrefs.GetInt("pushingAchievementEntry2",-1)};
		for(int i=0;i<3;i++){
			if(t[i]==num){ return true;}
		}
		return false;
	}
	
	/// <summary>
	/// Weights 1 to 8 map to fixed prices, with 5 and 6 both 10000; 0, negatives and anything above
	/// 8 fall back to 1000.
	/// </summary>
	public static int CornValueConversion(int weights){//根据奖励牌的档位更改玉米buy/sell的价格
		int ret ;
        switch (weights)
        {
            case 1:
                ret= 1000;
                break;
            case 2:
				ret= 1500;
                break;
            case 3:
				ret= 2000;
                break;
            case 4:
				ret= 3000;
                break;
            case 5:
				ret= 10000;
                break;
            case 6:
				ret= 10000;
                break;
            case 7:
				ret= 20000;
                break;
            case 8:
				ret= 30000;
                break;
            default:
				ret= 1000;
                break;
        }
		return ret;
	}
	
	//返回距离成就完成还相差多少项,返回-1表示完成,返回-2表示不能完成
	public static int GetAchieveLeftValue(int achieveNum){
		// Completion is checked first, so a finished achievement returns -1 whatever its case
		// would compute.
		if(AchieveIs100Percent(achieveNum))
			return -1;
		switch(achieveNum){
		case 0:
			// Example: distance 1500 leaves 500; distance 2500 gives -500, clamped to 0, meaning
			// reached but not yet saved as complete.
			int ret = 2000 - TempValue.dis;
			if(ret<0) ret=0;
			return ret;
		case 1:			
			ret = 20000 - TempValue.dis;
			if(ret<0) ret=0;
			return ret;
		case 2:
			// Cases 2 and 3 become impossible, returning -2, once flying or blocking has happened
			// this run.
			if(!TempValue.flyed){
				ret = 1000 - TempValue.dis;
				if(ret<0) ret=0;
				return ret;
			}else
				return -2;
		case 3:
			if(!TempValue.blocked){
				ret = 1000 - TempValue.dis;
				if(ret<0) ret=0;
				return ret;}
			else	
				return -2;
		case 4:
			return -1;
		case 5:
			return -1;
		case 6:
			return -1;
		case 7:
			// Corn-score cases need an object tagged CornScore; without one they break out and
			// reach -10.
			if(GameObject.FindWithTag("CornScore")!=null){
				Numbers numScript = GameObject.FindWithTag("CornScore").GetComponent<Numbers>();//获取得分位置
				ret = 200 - numScript.number;
				if(ret<0) ret=0;
				return ret;}
			break;
		case 8:
			if(GameObject.FindWithTag("CornScore")!=null){
				Numbers numScript = GameObject.FindWithTag("CornScore").GetComponent<Numbers>();//获取得分位置
				ret = 500 - numScript.number;
				if(ret<0) ret=0;
				return ret;}
			break;
		case 9:
			ret = 12 - TempValue.throughMidScene;
			if(ret<0) ret=0;
			return ret;
		case 10:
			ret = 500 - PlayerPrefs.GetInt("StrawedHideCorn",0);
			if(ret<0) ret=0;
			return ret;
		case 11:
			ret = 15 - TempValue.blockSunTimes;
			if(ret<0) ret=0;
			return ret;
		case 12:
			ret = 15 - TempValue.flyUsed;
			if(ret<0) ret=0;
			return ret;
		case 13:
			ret = 20 - TempValue.sunflowerJumped;
			if(ret<0) ret=0;
			return ret;
		case 14:
			// The cast truncates, so 999.9 tracked leaves 1.
			ret = 1000 - (int)TempValue.sunTrackDDis;
			if(ret<0) ret=0;
			return ret;
		case 15:
			ret = 200 - TempValue.cornFreezed;
			if(ret<0) ret=0;
			return ret;
		case 16:
			ret = 50 - PlayerPrefs.GetInt("blockRainCloudTimes",0);
			if(ret<0) ret=0;
			return ret;
		case 17:
			ret = 20 - PlayerPrefs.GetInt("darkBlockStrawTimes",0);
			if(ret<0) ret=0;
			return ret;
		case 18:
			ret = 20 - PlayerPrefs.GetInt("grassStumbleTimes",0);
			if(ret<0) ret=0;
			return ret;
		case 19:
			ret = 50 - PlayerPrefs.GetInt("pumpkinHitTimes",0);
			if(ret<0) ret=0;
			return ret;
		case 20:
			ret = 10 - PlayerPrefs.GetInt("pigOverstepCarTimes",0);
			if(ret<0) ret=0;
			return ret;
		case 21:
			return -1;
		case 22:
			ret = 5 - PlayerPrefs.GetInt("skills_DashMode",0);
			if(ret<0) ret=0;
			return ret;
		case 23:
			ret = 5000 - (int)PlayerPrefs.GetFloat("HeadLightDistance",0);
			if(ret<0) ret=0;
			return ret;
		case 24:
			return -1;
		case 25:
			return -1;
		case 26:
			ret = 5 - PlayerPrefs.GetInt("car_TotalNum",0);
			if(ret<0) ret=0;
			return ret;
		case 27:
			return -1;
		case 28:
			ret = 15 - PlayerPrefs.GetInt("continueDay",0);
			if(ret<0) ret=0;
			return ret;
		case 29:
			ret = 10 - PlayerPrefs.GetInt("getChestTimes",0);
			if(ret<0) ret=0;
			return ret;
		case 30:
			if(GameObject.FindWithTag("CornScore")!=null){
				Numbers numScript = GameObject.FindWithTag("CornScore").GetComponent<Numbers>();//获取得分位置
				ret = 1500 - numScript.number;
				if(ret<0) ret=0;
				return ret;}
			break;
		case 31:
			if(GameObject.FindWithTag("CornScore")!=null){
				Numbers numScript = GameObject.FindWithTag("CornScore").GetComponent<Numbers>();//获取得分位置
				ret = 3000 - numScript.number;
				if(ret<0) ret=0;
				return ret;}
			break;
		case 32:
			if(GameObject.FindWithTag("CornScore")!=null){
				Numbers numScript = GameObject.FindWithTag("CornScore").GetComponent<Numbers>();//获取得分位置
				ret = 6000 - numScript.number;
				if(ret<0) ret=0;
				return ret;}
			break;
		case 33:
			return -1;
		case 34:
			return -1;
		case 35:
			return -1;
		default:
			break;
		}	
		// Reached by indices outside 0 to 35 and by corn-score cases when no CornScore object
		// exists.
		return -10;
	}
	
	//只要提示一次可以完成
	public static bool AchieveIsFinishInOnce(int achieveNum){
		// True for indices 0 to 4, 6 to 9 and 11 to 15.
		if(achieveNum>=0 && achieveNum<=4) return true;
		if(achieveNum>=6 && achieveNum<=9) return true;
		if(achieveNum>=11 && achieveNum<=15) return true;
		
		return false;
	}
	
	//在提升后可以完成
	public static bool AchieveIsFinishAfterPushing(int achieveNum){
		if(achieveNum>=0 && achieveNum<=4) return true;
		if(achieveNum>=6 && achieveNum<=20) return true;
		
		// The upper bound is exclusive, so only 23 and 24 qualify here.
		if(achieveNum>=23 && achieveNum<25) return true;
		
		return false;
	}
	
	//不计数
	public static bool AchieveIsNoCount(int achieveNum){
		if(achieveNum==4 || achieveNum==5 || achieveNum==6 || achieveNum==21)
			return true;
		return false;
	}
	
	//成就是否已经做完
	public static bool AchieveIs100Percent(int achieveNum){
		// Key is "achieve" followed by the number, as in "achieve7"; a missing key reads 0, so the
		// achievement counts as complete only at 100 or more.
		string s = "achieve".Insert(7,achieveNum+"");
		if(PlayerPrefs.GetInt(s)<100){
			return false;
		}
		return true;
	}
}
