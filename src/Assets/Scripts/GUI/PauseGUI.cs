/*
 * Sets up the pause screen once at Start. If the AchievementController reports all achievements
 * complete, only the NoPushGUI renderer is shown. Otherwise the normal pause renderers are shown,
 * and the controller places its pushed achievement entries onto this object. Without a controller,
 * visibility is left as it is.
 */
using UnityEngine;

public class PauseGUI : MonoBehaviour {
	
	public GameObject[] NormalPauseGUI;
	public GameObject NoPushGUI;
	// Use this for initialization
	void Start () {
		
		//Check if All Achievements has been Achieved.
		GameObject achievementsController = GameObject.FindWithTag("AchievementController");
		if (achievementsController != null)
		{
			AchievementController achievementsControllerScript = achievementsController.GetComponent<AchievementController>();
			if (achievementsControllerScript.AllCompleted)
			{
				NoPushGUIVisible(true);
				NormalPauseGUIVisible(false);
			}else
			{
				NoPushGUIVisible(false);
				NormalPauseGUIVisible(true);
				achievementsControllerScript.SetPushAchievementEntrysOnboard(this.gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void NormalPauseGUIVisible(bool visible){
		for(int i=0; i<NormalPauseGUI.Length; ++i){
            // Each entry must have a renderer, or this loop fails.
            NormalPauseGUI[i].renderer.enabled=visible;
		}
	}
	
	void NoPushGUIVisible(bool visible){
		NoPushGUI.renderer.enabled=visible;
	}
}
