/*
 * Claims the daily reward on release: adds three amounts from the parent RewardInDay to stored
 * totals, records today as claimed, counts the claim and removes the reward panel.
 */
using UnityEngine;
using System;
public class ButtonGetGift : BtnNormalBase {

	public GameObject RewardInterface;
	private bool isF = false;
	void Start () {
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
		// Needs at least three entries, each added to a saved total; e.g. a CornScore of 100 plus
		// reward[0] of 50 saves 150.
		int[] reward = this.transform.parent.GetComponent<RewardInDay> ().today_reward;

		PlayerPrefs.SetInt("CornScore", reward [0]+PlayerPrefs.GetInt ("CornScore", 0));
		PlayerPrefs.SetInt ("props_RescueCar", reward [1] + PlayerPrefs.GetInt ("props_RescueCar", 0));
		PlayerPrefs.SetInt ("props_CornRescue", reward [2] + PlayerPrefs.GetInt("props_CornRescue", 0));
		this.transform.parent.localPosition= new Vector3 (0, -75, 0);

		// BtnGiftInDay compares this day number with today on its next Start, which hides the gift
		// button until the day changes.
		PlayerPrefs.SetInt("RewardInDay",System.DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt ("GiftInNext", PlayerPrefs.GetInt ("GiftInNext", 0) + 1);

		Destroy (RewardInterface);
	}
}
