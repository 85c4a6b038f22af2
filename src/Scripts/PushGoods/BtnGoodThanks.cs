/*
 * Button for the pushed offer that, on release, stops the offer timer, moves its grandparent to a
 * fixed local position, and adds one to the stored count under push_name.
 */
using UnityEngine;

public class BtnGoodThanks : BtnNormalBase {
	
	public GameObject timer;
	public GoodPushGUI pushgood;
	
	// Use this for initialization
	void Start () {
		BaseStart();
		TempValue.gameover_to_shop = false;
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	}
	
	public override void PushFunction()
	{
	}
	
	public override void ReleaseFunction()
	{
		TimerInGoodPush tig = timer.GetComponent<TimerInGoodPush>();
		tig.StopTimer();
		transform.parent.transform.parent.transform.localPosition = new Vector3(7,-20,0);
		PlayerPrefs.SetInt(pushgood.push_name,PlayerPrefs.GetInt(pushgood.push_name,0)+1);
	}
}
