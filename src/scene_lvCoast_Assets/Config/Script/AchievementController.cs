/*
 * Tracks achievement progress in PlayerPrefs and manages three slots of "pushed" achievements.
 * Start tags the object, keeps it across scene loads and updates a consecutive-day streak. Update
 * calls JudgeAchievement every frame; it reads TempValue and prefs counters and hands each met
 * condition to one of four AboutAchievement helpers. These store percent progress under
 * achieve0..achieve35, where 100 means done, and call showAchievement to rebuild the popup board.
 * Slots live in pushingAchievementEntry0..2, with -1 meaning empty, and are refilled by
 * GetNewPushAchievementEntry, which marks each pick with 10.
 */
using UnityEngine;
using System.Collections;

public class AchievementController : MonoBehaviour {

	public AchievementBoard achievementBoard;
	public AnimAchievementEntry animAchievementEntry;
	public PushAchievementEntry pushAchievementEntry;
	/// <summary>
	/// Entry i is placed at the local position of element i, so this array needs at least three
	/// elements.
	/// </summary>
	public Transform[] PushAchievementEntryPSs;
	
	private float enterGameTime;
	/// <summary>
	/// Holds whether the previous frame was in mid-scene. This lets the mid-scene checks fire once
	/// on entry and once on exit.
	/// </summary>
	private bool lastFramInMidScene;
	
	/// <summary>
	/// Indexed by achievement number 0–35. Each weight is the default pushAchieve value (lower
	/// values are pushed first) and is also the input to the corn reward shown on entries.
	/// </summary>
	private int[] achievementWeights;
	private string fileName;
	
	public bool AllCompleted;

	// Use this for initialization
	void Start () {
		AllCompleted = false;
		tag = "AchievementController";
		DontDestroyOnLoad(this);
		
		int lastDay = PlayerPrefs.GetInt("lastDay", 0);
		// If yesterday's day-of-year equals the stored day, the streak grows; any other day except
		// today resets it to 0. A second launch on the same day changes nothing. On 1 January,
		// AddDays(-1) gives 31 December's number, so the streak carries across the year.
		if(System.DateTime.Now.AddDays(-1).DayOfYear == lastDay){
			PlayerPrefs.SetInt("continueDay", PlayerPrefs.GetInt("continueDay", 0)+1);
			PlayerPrefs.SetInt("lastDay", System.DateTime.Now.DayOfYear);
		}else if(System.DateTime.Now.DayOfYear != lastDay){
			PlayerPrefs.SetInt("continueDay", 0);
			PlayerPrefs.SetInt("lastDay", System.DateTime.Now.DayOfYear);
		}
		// Achievement 28 needs 15 consecutive days and 27 needs one share. For example,
		// continueDay 6 stores 6*100/15 = 40.
		AboutAchievementWithPrefsNoPush(28, PlayerPrefs.GetInt("continueDay", 0), 15);
		AboutAchievementWithPrefsNoPush(27, PlayerPrefs.GetInt("shared", 0), 1);
		
		achievementWeights = new int[36] {
			1, 4, 1, 1, 2, 3, 
			4, 1, 1, 4, 4, 3, 
			2, 2, 1, 3, 4, 3, 
			2, 3, 3, 1, 4, 2, 
			9, 9, 5, 9, 5, 3, 
			2, 3, 
			4, 6, 7, 8
		};
		
		CleanAchieveTempValue();
	}
	
	public void StartNewGameInit(){
		enterGameTime = Time.time;
		CleanAchieveTempValue();
	}
	
	private void CleanAchieveTempValue(){
		TempValue.flyed = false;
		TempValue.blocked = false;
		TempValue.hitInGround = false;
		TempValue.blockSunTimes = 0;
		TempValue.flyUsed = 0;
		TempValue.sunflowerJumped = 0;
		TempValue.cornFreezed = 0;
		
		TempValue.throughMidScene = 0;
		
		TempValue.sunTrackDis = 0;
		TempValue.sunTrackDDis = 0;
		
		lastFramInMidScene = false;
	}
	
	// Update is called once per frame
	void Update () {
		// For the first 0.5 s after StartNewGameInit, the sun-tracking baseline is held at 0.
		if(Time.time - enterGameTime < 0.5f){
			TempValue.sunTrackDis = 0;
		}
		JudgeAchievement();
	}
	
	private void RebuildPushAchievementEntry(){
		int[] pushAchievementEntryNums = new int[3] {
			PlayerPrefs.GetInt("pushingAchievementEntry0", -1),
			PlayerPrefs.GetInt("pushingAchievementEntry1", -1),
			PlayerPrefs.GetInt("pushingAchievementEntry2", -1)
		};
		
		// Compacts filled slots toward slot 0 before refilling. For example, [-1,5,7] becomes
		// [5,-1,7] and then [5,7,-1], and [-1,-1,7] becomes [7,-1,-1].
		if(pushAchievementEntryNums[1] != -1 && pushAchievementEntryNums[0] == -1){
			pushAchievementEntryNums[0] =  pushAchievementEntryNums[1];
			pushAchievementEntryNums[1] = -1;
		}
		if(pushAchievementEntryNums[2] != -1){
			if(pushAchievementEntryNums[0] == -1){
				pushAchievementEntryNums[0] = pushAchievementEntryNums[2];
				pushAchievementEntryNums[2] = -1;
			}else if(pushAchievementEntryNums[1] == -1){
				pushAchievementEntryNums[1] = pushAchievementEntryNums[2];
				pushAchievementEntryNums[2] = -1;
			}
		}
		for(int i=0; i<3; i++){
			if(pushAchievementEntryNums[i] == -1){
				// The call can return -1 when nothing is left to push, so a slot may stay empty.
				pushAchievementEntryNums[i] = GetNewPushAchievementEntry();
			}
		}
		
		PlayerPrefs.SetInt("pushingAchievementEntry0", pushAchievementEntryNums[0]);
		PlayerPrefs.SetInt("pushingAchievementEntry1", pushAchievementEntryNums[1]);
		PlayerPrefs.SetInt("pushingAchievementEntry2", pushAchievementEntryNums[2]);
	}
	
	public void PushAchievementOnboard(GameObject board){
		RebuildPushAchievementEntry();

		// After compaction, slot 0 is empty only when every slot is, so this test tells whether
		// anything is left to push.
		if(PlayerPrefs.GetInt("pushingAchievementEntry0", -1) != -1){
			board.transform.localPosition = Vector3.zero;
			SetPushAchievementEntrysOnboard(board);
			Time.timeScale = 0;
		}else{
			GameObject noPushACGUI = GameObject.FindGameObjectWithTag("NoPushACGUI");
			if(noPushACGUI){
				noPushACGUI.transform.localPosition = Vector3.zero;
				Time.timeScale = 0;
			}
			// This is set even when no NoPushACGUI object exists.
			AllCompleted = true;
		}
		
	}
	
	public void SetPushAchievementEntrysOnboard(GameObject board){
		int[] pushAchievementEntryNums = new int[3] {
			PlayerPrefs.GetInt("pushingAchievementEntry0", -1),
			PlayerPrefs.GetInt("pushingAchievementEntry1", -1),
			PlayerPrefs.GetInt("pushingAchievementEntry2", -1)
		};
		PushAchievementEntry pushAchievementEntryIns;
		for(int i=0; i<3; i++){
			int achieveNum = pushAchievementEntryNums[i];
			if(achieveNum != -1){
				pushAchievementEntryIns = Instantiate(pushAchievementEntry) as PushAchievementEntry;
				pushAchievementEntryIns.achieveNum = achieveNum;
				// Inserting at the end of the string builds the resource path. Achievement 4 loads
				// icons/icon_05 and Descriptions/5: the number is shifted up by one, and only the
				// icon is padded to two digits.
				fileName = "icons/icon_".Insert(11, (achieveNum + 1).ToString("00"));
				pushAchievementEntryIns.iconObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;

				fileName = "Descriptions/".Insert(13, (achieveNum + 1).ToString());
				pushAchievementEntryIns.descriptionObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;
				
				// The reward comes from the fixed weight, not from the current pushAchieve value.
				pushAchievementEntryIns.cornValue.number = PublicClass.CornValueConversion(achievementWeights[achieveNum]);
				
				pushAchievementEntryIns.transform.parent = board.transform;
				pushAchievementEntryIns.transform.localPosition = PushAchievementEntryPSs[i].localPosition;
			}
		}
	}
	
	/// <summary>
	/// Builds an unparented animated entry for each filled slot. Empty slots leave null in the
	/// returned array, and pushingAchieveNum records the slot index.
	/// </summary>
	public AnimAchievementEntry[] GetAnimAchievementEntry(){
		AnimAchievementEntry[] animAchievementEntrys = new AnimAchievementEntry[3];
		int[] pushAchievementEntryNums = new int[3] {
			PlayerPrefs.GetInt("pushingAchievementEntry0", -1),
			PlayerPrefs.GetInt("pushingAchievementEntry1", -1),
			PlayerPrefs.GetInt("pushingAchievementEntry2", -1)
		};
		AnimAchievementEntry animAchievementEntryIns;
		for(int i=0; i<3; i++){
			int achieveNum = pushAchievementEntryNums[i];
			if(achieveNum != -1){
				animAchievementEntryIns = Instantiate(animAchievementEntry) as AnimAchievementEntry;
				animAchievementEntryIns.pushingAchieveNum = i;
	
				fileName = "icons/icon_".Insert(11, (achieveNum + 1).ToString("00"));
				animAchievementEntryIns.iconObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;
	
				fileName = "Descriptions/".Insert(13, (achieveNum + 1).ToString());
				animAchievementEntryIns.descriptionObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;
				
				animAchievementEntryIns.cornValue.number = PublicClass.CornValueConversion(achievementWeights[achieveNum]);
			
				animAchievementEntrys[i] = animAchievementEntryIns;
			}
		}
		return animAchievementEntrys;
	}
	public AnimAchievementEntry GetAnimAchievementEntry(int pushingNum){
		// Takes the next achievement and marks it as used. A result of -1 means nothing remains,
		// and the caller gets null.
		int achieveNum = GetNewPushAchievementEntry();
		if(achieveNum < 0){
			return null;
		}
		AnimAchievementEntry animAchievementEntryIns;
		animAchievementEntryIns = Instantiate(animAchievementEntry) as AnimAchievementEntry;
		animAchievementEntryIns.pushingAchieveNum = pushingNum;

		fileName = "icons/icon_".Insert(11, (achieveNum + 1).ToString("00"));
		animAchievementEntryIns.iconObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;

		fileName = "Descriptions/".Insert(13, (achieveNum + 1).ToString());
		animAchievementEntryIns.descriptionObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;
		
		animAchievementEntryIns.cornValue.number = PublicClass.CornValueConversion(achievementWeights[achieveNum]);
		// Saves the pick into the slot of the finished entry.
		switch(pushingNum){
		case 0: 
			PlayerPrefs.SetInt("pushingAchievementEntry0", achieveNum);
			break;
		case 1: 
			PlayerPrefs.SetInt("pushingAchievementEntry1", achieveNum);
			break;
		case 2: 
			PlayerPrefs.SetInt("pushingAchievementEntry2", achieveNum);
			break;
		default:
			return null;
		}
		return animAchievementEntryIns;
	}
	
	private int GetNewPushAchievementEntry(){
		// Collects every achievement that shares the lowest stored value, skipping value 10, which
		// marks one already picked. The starting 10 in the list is dropped by Clear as soon as a
		// lower value appears.
		ArrayList alm = new ArrayList();
		int min = 10;
		alm.Add(min);
		for(int i=0; i<36; i++){
			string playerPref = "pushAchieve".Insert(11, i.ToString());
			// Keys that were never set fall back to the weight. On fresh prefs, the candidates are
			// achievements 0, 2, 3, 7, 8, 14 and 21, whose weight is 1.
			int ii = PlayerPrefs.GetInt(playerPref, achievementWeights[i]);
			if(ii != 10 && ii <= min){
				if(ii < min){
					alm.Clear();
					min = ii;
				}alm.Add(i);
			}
		}
		// No value below 10 was found, so there is nothing to push.
		if(min == 10){
			return -1;
		}
		// Random.value can be 1, so it is scaled to just under Count to keep the index in range.
		// With 7 candidates, 1.0 gives 6.99 and index 6.
		int RandomAchieveNum = (int)(Random.value * (alm.Count - 0.01f)/1f);
		int returnValue = (int)alm[RandomAchieveNum];
		
		string thisAchievePlayerPref = "pushAchieve".Insert(11, returnValue.ToString());
		PlayerPrefs.SetInt(thisAchievePlayerPref, 10);
		
		return returnValue;
	}
	
	private void JudgeAchievement(){

		// These checks run every frame. The helpers skip achievements already stored as done, so a
		// condition that stays true does not show the board again.
		if(TempValue.dis > 2000){
			AboutAchievement(0);
		}
		if(TempValue.dis > 20000){
			AboutAchievement(1);
		}
		if(TempValue.dis > 1000 && !TempValue.flyed){
			AboutAchievement(2);
		}
		if(TempValue.dis > 1000 && !TempValue.blocked){
			AboutAchievement(3);
		}		

		// The first block fires only on the frame mid-scene begins; the second fires only on the
		// frame it ends.
		if(TempValue.inMidScene && !lastFramInMidScene){
			lastFramInMidScene = true;
			if(TempValue.curLandsType == 1){
				AboutAchievement(4);
			}else if(TempValue.curLandsType == 2 && !TempValue.hitInGround){
				AboutAchievement(6);
			}
		}
		if(!TempValue.inMidScene && lastFramInMidScene){
			lastFramInMidScene = false;
			if(TempValue.nextLandsType == 3){
				AboutAchievementNoPush(5);
			}else if(TempValue.nextLandsType == 0){
				// Leaving mid-scene toward lands type 0 restarts sun tracking from the current
				// distance.
				TempValue.sunTrackDis = TempValue.dis;
			}
		}
		
		if(GameObject.FindWithTag("CornScore") != null){
			Numbers cornScoreNumbers = GameObject.FindWithTag("CornScore").GetComponent<Numbers>();
			if(cornScoreNumbers.number >= 200){
				AboutAchievement(7);
			}
			if(cornScoreNumbers.number >= 500){
				AboutAchievement(8);
			}
			if(cornScoreNumbers.number >= 1500){
				AboutAchievement(30);
			}
			if(cornScoreNumbers.number >= 3000){
				AboutAchievement(31);
			}
			if(cornScoreNumbers.number >= 6000){
				AboutAchievement(32);
			}
		}
		
		if(GameObject.FindWithTag("Score") != null){
			Numbers scoreNumbers = GameObject.FindWithTag("Score").GetComponent<Numbers>();
			if(scoreNumbers.number >= 1000000){
				AboutAchievement(33);
			}
			if(scoreNumbers.number >= 5000000){
				AboutAchievement(34);
			}
			if(scoreNumbers.number >= 10000000){
				AboutAchievement(35);
			}
		}
		
		if(TempValue.throughMidScene >= 12){
			AboutAchievement(9);
		}
		
		// Counter achievements store percent progress each frame. For example, a counter of 250
		// against 500 stores 50.
		AboutAchievementWithPrefs(10, PlayerPrefs.GetInt("StrawedHideCorn", 0), 500);
		
		if(TempValue.blockSunTimes >= 15){
			AboutAchievement(11);
		}
		
		if(TempValue.flyUsed >= 15){
			AboutAchievement(12);
		}
		
		if(TempValue.sunflowerJumped >= 20){
			AboutAchievement(13);
		}
		
		if(TempValue.curLandsType == 0 && GameObject.FindWithTag("Sun") != null){
			Sun sun = GameObject.FindWithTag("Sun").GetComponent<Sun>();
			if(sun != null){
				// Each frame where isRendering is true resets the baseline, so SunTrackDDis is the
				// distance covered since it was last true.
				if(sun.isRendering){
					TempValue.sunTrackDis = TempValue.dis;
				}
				float SunTrackDDis = TempValue.dis - TempValue.sunTrackDis;
				TempValue.sunTrackDDis = SunTrackDDis;
				if(SunTrackDDis > 1000){
					AboutAchievement(14);
				}
			}
		}
		
		if(TempValue.cornFreezed >= 200){
			AboutAchievement(15);
		}
		
		AboutAchievementWithPrefs(16, PlayerPrefs.GetInt("blockRainCloudTimes", 0), 50);
		AboutAchievementWithPrefs(17, PlayerPrefs.GetInt("darkBlockStrawTimes", 0), 20);
		AboutAchievementWithPrefs(18, PlayerPrefs.GetInt("grassStumbleTimes", 0), 20);
		AboutAchievementWithPrefs(19, PlayerPrefs.GetInt("pumpkinHitTimes", 0), 50);
		AboutAchievementWithPrefs(20, PlayerPrefs.GetInt("pigOverstepCarTimes", 0), 10);
		AboutAchievementWithPrefsNoPush(21, PlayerPrefs.GetInt("skills_VaccumPower", 0), 1);
		AboutAchievementWithPrefsNoPush(22, PlayerPrefs.GetInt("skills_DashMode", 0), 5);
		AboutAchievementWithPrefsNoPush(23, (int)PlayerPrefs.GetFloat("HeadLightDistance", 0), 5000);
		AboutAchievementWithPrefsNoPush(24, PlayerPrefs.GetInt("BlockItemUsedTimes", 0), 1);
		AboutAchievementWithPrefsNoPush(25, PlayerPrefs.GetInt("SwitchSceneItemUsedTimes", 0), 5);
		AboutAchievementWithPrefsNoPush(26, PlayerPrefs.GetInt("car_TotalNum", 0), 5);
		AboutAchievementWithPrefsNoPush(29, PlayerPrefs.GetInt("getChestTimes", 0), 10);
		
	}
	
	/// <summary>
	/// Completes the achievement only while PublicClass.IsPushingTheAchievement(num) is true. The
	/// stored 100 keeps the board from showing again.
	/// </summary>
	private void AboutAchievement(int num){
		if(!PublicClass.IsPushingTheAchievement(num)){
			return;
		}
		// achieve
		string playerPref = "achieve".Insert(7, num.ToString());
		if(PlayerPrefs.GetInt(playerPref, 0) < 100){
			PlayerPrefs.SetInt(playerPref, 100);
			showAchievement(num);
			Debug.Log(playerPref);
		}
	}
	/// <summary>
	/// Records completion regardless of the push check; only showing the board depends on that
	/// check.
	/// </summary>
	private void AboutAchievementNoPush(int num){
		// achieve
		string playerPref = "achieve".Insert(7, num.ToString());
		if(PlayerPrefs.GetInt(playerPref, 0) < 100){
			PlayerPrefs.SetInt(playerPref, 100);
			if(PublicClass.IsPushingTheAchievement(num)){
				showAchievement(num);
			}
		}
	}
	
	private void AboutAchievementWithPrefs(int num, int nowValue, int totalValue){
		if(!PublicClass.IsPushingTheAchievement(num)){
			return;
		}
		// achieve
		int theValue = nowValue*100/totalValue;
		if(theValue < 0){
			theValue = 0;
		}else if(theValue > 100){
			theValue = 100;
		}
		string playerPref = "achieve".Insert(7, num.ToString());
		// The board shows only on the first call that reaches 100. The write below runs on every
		// call, so stored progress also falls if the counter drops.
		if(theValue == 100 && PlayerPrefs.GetInt(playerPref, 0) < 100){
			showAchievement(num);
		}
		PlayerPrefs.SetInt(playerPref, theValue);
	}
	
	private void AboutAchievementWithPrefsNoPush(int num, int nowValue, int totalValue){
		// achieve
		int theValue = nowValue*100/totalValue;
		if(theValue < 0){
			theValue = 0;
		}else if(theValue > 100){
			theValue = 100;
		}
		string playerPref = "achieve".Insert(7, num.ToString());
		if(theValue == 100 && PlayerPrefs.GetInt(playerPref, 0) < 100){
			Debug.Log(playerPref+"theLastValue: "+PlayerPrefs.GetInt(playerPref, 0)+"nowValue"+theValue);
			if(PublicClass.IsPushingTheAchievement(num)){
				showAchievement(num);
			}
		}
		// Once 100 is stored it is never overwritten, so the achievement stays done even if the
		// counter later drops.
		if(PlayerPrefs.GetInt(playerPref, 0) < 100){
			PlayerPrefs.SetInt(playerPref, theValue);
		}
	}
	
	private void showAchievement(int num){
		GameObject achievementBoardObj = GameObject.FindWithTag("AchievementBoard");
		if(achievementBoardObj){
			AchievementBoard oldBoard = achievementBoardObj.GetComponent<AchievementBoard>();
			// Materials obtained through renderer.material are per-object copies, so they are
			// destroyed along with the old board.
			Destroy(oldBoard.iconObj.renderer.material);
			Destroy(oldBoard.descriptionObj.renderer.material);
			Destroy(achievementBoardObj);
			// Destroy takes effect at the end of the frame, so the object can still be read here.
			if(achievementBoardObj.renderer){
				Destroy(achievementBoardObj.renderer.material);
			}
		}
		AchievementBoard achievementBoardIns = Instantiate(achievementBoard) as AchievementBoard;
		
		fileName = "icons/icon_".Insert(11, (num + 1).ToString("00"));
		achievementBoardIns.iconObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;
		
		fileName = "Descriptions/".Insert(13, (num + 1).ToString());
		achievementBoardIns.descriptionObj.renderer.material.mainTexture = Resources.Load(fileName, typeof(Texture)) as Texture;
	}
	
	private void RemoveAchieveData(){
		// Zeroes these counters and all 36 progress keys. The continueDay, shared, skills,
		// HeadLightDistance, car_TotalNum and push keys are left unchanged.
		PlayerPrefs.SetInt("StrawedHideCorn", 0);
		PlayerPrefs.SetInt("blockRainCloudTimes", 0);
		PlayerPrefs.SetInt("darkBlockStrawTimes", 0);
		PlayerPrefs.SetInt("grassStumbleTimes", 0);
		PlayerPrefs.SetInt("pumpkinHitTimes", 0);
		PlayerPrefs.SetInt("pigOverstepCarTimes", 0);
		PlayerPrefs.SetInt("getChestTimes", 0);
		PlayerPrefs.SetInt("BlockItemUsedTimes", 0);
		PlayerPrefs.SetInt("SwitchSceneItemUsedTimes", 0);
		
		for(int i=0; i<36; i++){
			string playerPrefs = "achieve".Insert(7, i.ToString());
			PlayerPrefs.SetInt(playerPrefs, 0);
		}
	}
	private void CleanPushAchieveData(){
		for(int i=0; i<36; i++){
			string playerPref = "pushAchieve".Insert(11, i.ToString());
			// The second write wins, so every key ends at 0 and all 36 become equal lowest-value
			// candidates.
			PlayerPrefs.SetInt(playerPref, achievementWeights[i]);
			PlayerPrefs.SetInt(playerPref, 0);
		}
	}
	private void ShowPushAchieveData(){
		for(int i=0; i<36; i++){
			string playerPref = "pushAchieve".Insert(11, i.ToString());
			// Logs the stored value, or the weight when the key is unset.
			int weight = PlayerPrefs.GetInt(playerPref, achievementWeights[i]);
			Debug.Log("pushAchieve num: "+i+"weights: "+weight);
		}
	}
}
