/*
 * Collects the results of a finished run and shows the game-over board. Update waits for
 * TempValue.gameover, copies the score, bonus score, corn count, distance and both multipliers
 * from tagged scene objects into TempValue, and then sets showOverBoard. A second check calls Show
 * once, guarded by isShown. Show applies the multipliers and reports the score to a GameCenter
 * component if one exists. It also updates the saved high score, best distance and banked corn,
 * moves the board into view and moves achievement entries onto it.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class GameOverGUI : MonoBehaviour
{
	public Numbers cornScore;
	public Numbers disScore;
	public Numbers score;
	
	public GameObject HighScoreTag;
	
	private bool isShown=false;
	private float  propertyCorn;
	private float  propertyScore;

	[DllImport("__Internal")]
	private static extern void _appratematchidentifyevent();

	// Use this for initialization
	void Start ()
	{
		propertyCorn = 1.0f;
		isShown = false;
		TempValue.showOverBoard = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The snapshot runs once: setting showOverBoard at the end blocks re-entry, even though
		// gameover stays true until Show clears it.
		if (TempValue.gameover && !TempValue.showOverBoard) {
			Numbers runScore = GameObject.FindWithTag("Score").GetComponent<Numbers>();
			TempValue.score_gameover = runScore.number;
			TempValue.score_add_gameover = runScore.addNumber;
			TempValue.corn_gameover = GameObject.FindWithTag("CornScore").GetComponent<Numbers>().number;
			TempValue.dis_gameover = TempValue.dis;
			PropertyAppend property = GameObject.FindWithTag("PropertyAppend").GetComponent<PropertyAppend>();
			TempValue.corn_property_gameover = property.append_getcron;
			TempValue.score_property_gameover = property.append_getscore;
			TempValue.showOverBoard = true;
		}
		// isShown keeps Show from running again on later frames, because showOverBoard stays true.
		if (TempValue.showOverBoard && !isShown) {
			isShown = true;
			Show();
		}
	}
	
	public void Hide()
	{
		// Hiding only moves the board below the view; the object stays active.
		this.transform.localPosition=new Vector3(0,-15,0);
	}

	
	public void Show()
	{
	
		this.propertyCorn = TempValue.corn_property_gameover;
		this.propertyScore = TempValue.score_property_gameover;
		
		TempValue.gameover = false;
		
		// handle score
		this.score.number = System.Convert.ToInt32((TempValue.score_gameover + TempValue.score_add_gameover) * this.propertyScore);
		// The score is (base + added) times the score multiplier, rounded by Convert.ToInt32 to
		// the nearest integer, e.g. (1000 + 200) * 1.5 = 1800.
		this.score.setNumber();

		// Report to the Leaderboard
		GameObject gcObj = GameObject.FindWithTag("GameCenter");
		if(gcObj){
			GameCenter gameCenter = gcObj.GetComponent<GameCenter>();
			gameCenter.ReportScore("score", score.number);
		}
		
		// The comparison is strict, so tying the saved best is not a new high score; with no saved
		// value any positive score counts.
		if (score.number > PlayerPrefs.GetInt("HighestScore", 0))
		{
			Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
			audio.PlayOneShot((int)sound_type.ui_new_high_score);		
		
			Instantiate(this.HighScoreTag);
			PlayerPrefs.SetInt("HighestScore", score.number);
		}

		// handle distance
		disScore.number = TempValue.dis_gameover;
		disScore.setNumber();
		if (disScore.number > PlayerPrefs.GetInt("BestDis",0))
		{
			PlayerPrefs.SetInt("BestDis", disScore.number);
		}
		
		//handle corn
		int tmpCorn = System.Convert.ToInt32(TempValue.corn_gameover*this.propertyCorn);
		// Corn is added to the banked total only while isAwardCorn is set. Clearing the flag stops
		// a later Show from adding it again; the board still displays tmpCorn either way.
		if (TempValue.isAwardCorn) {
			PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt("CornScore",0)+tmpCorn);
			TempValue.isAwardCorn = false;
		}
		cornScore.number = tmpCorn;
		cornScore.setNumber();
		
		this.transform.localPosition = new Vector3(3.2f,0,0);

		// award the pushed achievements done in this run: each done entry plays out and pushes the next one
		GameObject acObj = GameObject.FindWithTag("AchievementController");
		if(acObj){
			AchievementController ac = acObj.GetComponent<AchievementController>();
			AnimAchievementEntry[] entries = ac.GetAnimAchievementEntry();
			// Assumes at least three entries and three slot positions. Null entries are skipped,
			// every other entry is moved into its slot, and only entries whose saved
			// "pushingAchievementEntry"+i progress counts as complete play toward the corn
			// counter.
			for(int i=0; i<3; i++){
				if(!entries[i]) continue;
				entries[i].transform.parent = this.transform;
				entries[i].transform.localPosition = ac.PushAchievementEntryPSs[i].localPosition;
				if(PublicClass.AchieveIs100Percent(PlayerPrefs.GetInt("pushingAchievementEntry"+i)))
					entries[i].Play(cornScore.transform.position);
			}
		}
	}
	#region AppRate
	/// <summary>
	/// Adds a fixed 600 to the banked corn total kept in PlayerPrefs.
	/// </summary>
	private void GetAppRateCorn(){
		PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt("CornScore",0)+600);
	}
	#endregion
}
