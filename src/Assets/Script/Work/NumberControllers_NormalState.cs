/*
 * State for NumbersController that turns the car's z travel since Enter into the distance display
 * and the score. At each changeSceneDis boundary it picks the next land type on LandsController00.
 * Enter caches the widgets, land controller, car and saved progress flags, and must run before
 * Execute. On a first run, land choice follows a fixed order by section; later runs choose at
 * random while skipping the current land. A change-scene message instead cycles the next land
 * through 0 to 2.
 */
using UnityEngine;

public class NumbersController_NormalState : State<NumbersController> 
{
	Numbers score = null;
	Numbers disScore = null;
	GameObject carGameObject = null;
	LandsController00 landsController = null;
	int isAllThrough;
	int isThirdThrough;
	float startPositionZ = 0;
	
	/// <summary>
	/// One instance is shared by every NumbersController, so the cached fields belong to the last
	/// Enter.
	/// </summary>
	static private NumbersController_NormalState instance;
	
	static public NumbersController_NormalState Instance()
	{
		if(instance==null)instance=new NumbersController_NormalState();
		return instance;
	}
	//enrty需要对passby的NumbersController进行预处理，主要是对当前的背景进行预处理
	public override void Enter(NumbersController Entity)
	{
		isAllThrough = PlayerPrefs.GetInt("AllThrough",0);
		isThirdThrough = PlayerPrefs.GetInt("ThirdThrough",0);
		
		GameObject landObj = GameObject.FindWithTag("LandController");
		landsController = landObj.GetComponent<LandsController00>();
		
		GameObject obj = GameObject.FindWithTag("DisScore");
		disScore = obj.GetComponent<Numbers>();
		obj = GameObject.FindWithTag("Score");
		score = obj.GetComponent<Numbers>();
		
		carGameObject = GameObject.FindWithTag("Player");
		
		// The start z is truncated to a whole number before distances are measured from it.
		startPositionZ=(int)carGameObject.transform.position.z;
	}
	//指结合代码可知：每隔一定距离触发boss切换，初始化下一关的地形，获取下一个boss的类型
	public override void Execute(NumbersController Entity)
	{
		//通过触发控制器的execute以改变控制器里的相关参数（在main_menu中分别取出使用）
		TempValue.dis=(int)(carGameObject.transform.position.z-startPositionZ);
		//more fast than update world position
		disScore.number=TempValue.dis;
		disScore.setNumber();
		
		// Score is 13 per unit plus the stage bonus. For example, 7000 units give 91000 + 1000 =
		// 92000, and the total is capped at 99999999.
		score.number=TempValue.dis*13+ AppendDistanceScore(TempValue.dis);
		if(score.number>99999999){
			score.number=99999999;
		}
		score.setNumber();
		
		//切换场景后一次体验结束，关卡准备切换前一段时间进行相关的设置
		int count =disScore.number/MyValues.changeSceneDis;
		// Entity.curCount holds the last section handled, so each section is handled once, and
		// section 0 never selects a land.
		if(Entity.curCount ==count || count == 0) 
		   {return;}
		
		Entity.curCount=count;
		
		
		GameObject obj = GameObject.FindWithTag("MidScene");
		// While a MidScene exists, the section is marked handled but no land is chosen, so that
		// boundary's choice is lost.
		if(obj)return;//tiaozhuan manager
		if(isAllThrough == 0 && isThirdThrough == 0)
		{
			//random value from 0.0-2.0 or 0.0-3.0
			float randomValue=Random.value*2;
			
			switch(count){
			case 0:
				landsController.nextLandsType=0;
				break;
				
			case 1:
				landsController.nextLandsType=1;
				break;
			case 2:
				landsController.nextLandsType=2;
				break;
			case 3:
				isThirdThrough=1;
				PlayerPrefs.SetInt("ThirdThrough",1);
				// randomValue is in [0,2), and adding 1 when it is at least the current land skips
				// that land. With current 1, 0.6 gives land 0 and 1.4 becomes 2.4, giving land 2,
				// so land 1 is never picked.
				if(landsController.curLandsType<=randomValue)
				{ randomValue+=1; }
				if(randomValue>=0.0f&&randomValue<1.0f)landsController.nextLandsType=0;
				else if(randomValue>=1.0f&&randomValue<2.0f)landsController.nextLandsType=1;
				else landsController.nextLandsType=2;
				break;
			case 4:
				landsController.nextLandsType=3;
				break;
			case 5:
				isAllThrough=1;
				PlayerPrefs.SetInt("AllThrough",1);
				if(landsController.curLandsType<=randomValue)
				{ randomValue+=1;}
				if(randomValue>=0.0f&&randomValue<1.0f)landsController.nextLandsType=0;
				else if(randomValue>=1.0f&&randomValue<2.0f)landsController.nextLandsType=1;
				else landsController.nextLandsType=2;
				break;
			default: break;
			}
		}
		else if(isAllThrough == 0 && isThirdThrough != 0)
		{
			float randomValue=Random.value*2;
			if(count == 4)
			{
				landsController.nextLandsType=3;
			}
			else if(count == 5)
			{
				isAllThrough=1;
				PlayerPrefs.SetInt("AllThrough",1);
				if(landsController.curLandsType<=randomValue)
				{ randomValue+=1;}
				if(randomValue>=0.0f&&randomValue<1.0f)
				{landsController.nextLandsType=0;}
				else if(randomValue>=1.0f&&randomValue<2.0f)
				{landsController.nextLandsType=1;}
				else 
				{landsController.nextLandsType=2;}
			}
			else if(count != 4)
			{
				// Counts other than 4 and 5, including 1 to 3, pick among lands 0 to 2 without the
				// current land.
				if(landsController.curLandsType<=randomValue)
				{ randomValue+=1;}
				if(randomValue>=0.0f&&randomValue<1.0f)
				{landsController.nextLandsType=0;}
				else if(randomValue>=1.0f&&randomValue<2.0f)
				{landsController.nextLandsType=1;}
				else 
				{landsController.nextLandsType=2;}
			}
		}
		else if(isAllThrough != 0 && isThirdThrough != 0)
		{
			// With both flags set the range is [0,3), so land 3 can come up. Current 0 yields 1 to
			// 3, and current 3 yields 0 to 2.
			float randomValue=Random.value*3;
			if(landsController.curLandsType<=randomValue)
			{ randomValue+=1; }
			if(randomValue>=0.0f&&randomValue<1.0f)
			{landsController.nextLandsType=0;}
			else if(randomValue>=1.0f&&randomValue<2.0f)
			{landsController.nextLandsType=1;}
			else if(randomValue>=2.0f&&randomValue<3.0f)
			{landsController.nextLandsType=2;}
			else
			{landsController.nextLandsType=3;}
		}
	}
	
	public override void Exit(NumbersController Entity)
	{
		
	}
	
	public override bool OnMessage(NumbersController Entity,Telegram telegram)
	{
		if(telegram.Msg==MessageType.Msg_ChangeSceneDistance)
		{
			TempValue.isItemsToSwitchScene=true;
			// Cycles from the current land, e.g. 2 gives 0 and 3 gives 1. The flag also stops
			// MidScene's corn reward.
			landsController.nextLandsType=(landsController.curLandsType+1)%3;
			
		}
		// Every message is reported as handled.
		return true;
	}
        //最终分数修正,根据距离赠送
	int AppendDistanceScore(int distance)
		{
			int stageUnit = 3000;
			int distanceStageMultuply = distance / stageUnit;
			// 常数项
			float constMultiply = 0.2f;
			// The bonus uses m full 3000-unit stages: 600·m(m−1)/2 for finished stages plus 0.2·m
			// per unit into the current one. Below 3000 it is 0.
			return (int)(stageUnit * constMultiply * distanceStageMultuply * (distanceStageMultuply-1)/2 + (distance- stageUnit * distanceStageMultuply)*distanceStageMultuply * constMultiply);
		}
}
