/*
 * Timed end of the tutorial, measured in real time from Start so it still runs when Time.timeScale
 * is 0. After 2 s the white cover is shown. After 3 s it is hidden, and an achievement GUI is
 * created and pushed. Once destroyTime passes, the tutorial is marked done and the "switch" level
 * is loaded. The two bool flags make the first two steps run only once.
 */
using UnityEngine;

public class Congratulation : MonoBehaviour {
	public GameObject prefabPushAchievementGUI;
	private float enterTime;
	/// <summary>
	/// The Inspector value is overwritten with 4.5 in Start.
	/// </summary>
	public float destroyTime = 3.5f;
	private bool isHideCover;
	private bool isShowCover;
	// Use this for initialization
	void Start () {
		GameObject sun = GameObject.FindWithTag("Sun");
		if (sun) {
			// Freezing all constraints keeps the sun's rigidbody from moving or rotating during
			// the sequence.
			sun.rigidbody.constraints = RigidbodyConstraints.FreezeAll; 
		}
		//set for story gui show long time
		destroyTime = 4.5f;
		enterTime = Time.realtimeSinceStartup;
		isHideCover = false;
		isShowCover = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.realtimeSinceStartup - enterTime > 2 && !isShowCover)
		{
			isShowCover = true;
			GameObject temp = GameObject.FindWithTag("WhiteCover");
			if (temp) {
				WhiteCover whiteCoverController = temp.GetComponent<WhiteCover>();
				whiteCoverController.Show();
			}
		}
		if (Time.realtimeSinceStartup - enterTime > 3 && !isHideCover) {
			isHideCover = true;
			GameObject temp = GameObject.FindWithTag("WhiteCover");
			if (temp) {
				WhiteCover whiteCoverController = temp.GetComponent<WhiteCover>();
				whiteCoverController.Hide();
			}

			GameObject achiController = GameObject.FindWithTag("AchievementController");
			if (achiController != null) {
				GameObject obj = (GameObject)Instantiate(prefabPushAchievementGUI);
				AchievementController achi = achiController.GetComponent<AchievementController>();
				achi.StartNewGameInit();
				achi.PushAchievementOnboard(obj);
				// The position (0, -100, -100) is set after the object has been handed to the
				// achievement controller.
				obj.transform.position = new Vector3(0f, -100f, -100f);
			}
		}

		// This step has no flag, so it runs on every frame after the threshold until the level
		// change takes effect.
		if (Time.realtimeSinceStartup - enterTime > destroyTime) {
			// isTeached = 1 persists across sessions, while TempValue.isTeachScene is cleared only
			// for the current run.
			PlayerPrefs.SetInt("isTeached",1);
			TempValue.isTeachScene = false;

			MyValues.smokesPerOneCloud = 90;
			Application.LoadLevel("switch");
			Destroy(gameObject,1.5f);
		}
	}
}
