/*
 * Shows the daily-gift button only while today's reward is unclaimed. Start compares the stored
 * claim day with today, sets the menu's gift flag and removes the button's parent if the reward
 * was already claimed, then starts its pulse and spin animations. Pressing plays a click and
 * releasing opens the reward panel.
 */
using UnityEngine;
using System;
public class BtnGiftInDay : BtnNormalBase {

	public GameObject RewardInDayGUI;
	public GameObject BtnBg;

	private bool isF = false;
	void Start () {

				// The default -1 can never equal a DayOfYear (1 to 366), so a player who has never
				// claimed always gets a gift.
				if (DateTime.Now.DayOfYear == PlayerPrefs.GetInt ("RewardInDay", -1)) {
						MenuViewKEY.isHaveGift = false;
				} else {
						MenuViewKEY.isHaveGift = true;
				}
		

		if (DateTime.Now.DayOfYear == PlayerPrefs.GetInt("RewardInDay", -1)) {
						GameObject.Destroy (this.transform.parent.gameObject);
		}


		// 展示动画
		iTween.ScaleTo (this.gameObject, iTween.Hash (
			"scale",new Vector3 (0.009471822f, 2.451912f, 0.09060955f),
			"time", 0.3f,
			"looptype",iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.linear));
		iTween.RotateAdd (BtnBg.gameObject, iTween.Hash (
			"amount", new Vector3 (0, 20, 0),
			"time", 0.2f,
			"looptype",iTween.LoopType.loop,
			"easetype", iTween.EaseType.linear));
		
		base.BaseStart ();
	}
	
	// Update is called once per frame
	void Update () {
		base.BaseUpdate ();
	}

	public override void PushFunction(){

		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		audio.PlayOneShot ((int)sound_type.ui_menu_button_01);
	}

	public override void ReleaseFunction() {

		RewardInDay newScence = RewardInDayGUI.GetComponent <RewardInDay>();
		newScence.ShowRewardInDay();
		
	}
}
