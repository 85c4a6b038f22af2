/*
 * Purchase button for the pushed offer. On release it stops the offer timer, then either pays 70%
 * of push_price from the stored CornScore, adds one to the item's stored count and optionally
 * equips it, or sets gameover_to_shop and opens the shop scene.
 */
using UnityEngine;

public class BtnGoodPushIAP : BtnNormalBase {
	
	public GameObject timer;
	public GoodPushGUI pushgood;
	
	public GoodPushBuySuccess BuySuccess;
	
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
		
		int score = PlayerPrefs.GetInt ("CornScore",0);
		// The check uses the unrounded price but the deduction truncates it. For price 99, a score
		// of 69 fails the check against 69.3, while a score of 70 passes and has 69 deducted.
		if(score >= pushgood.push_price * 0.7f)
		{
			PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt("CornScore",0) - (int)(pushgood.push_price*0.7f));
			PlayerPrefs.SetInt(pushgood.push_name,PlayerPrefs.GetInt(pushgood.push_name,0)+1);
			// A negative current_type adds the item without equipping it; types 0, 1 and 2 set the
			// car, character or wheels.
			if(pushgood.current_type >= 0)
			{
				SetCurrentPlayer(pushgood.current_type,pushgood.push_equip);
			}
			BuySuccess.ShowSuccessTips();
			pushgood.SetOverData();
		}else{
			TempValue.gameover_to_shop = true;
			Application.LoadLevel("shop");
		}
	}
	
	private void SetCurrentPlayer(int type,int demo)
	{
		switch(type)
		{
			case 0:
				PlayerPrefs.SetInt("CurrentCar",demo);
				break;
			case 1:
				PlayerPrefs.SetInt("CurrentCharacter",demo);
				break;
			case 2:
				PlayerPrefs.SetInt("CurrentWheels",demo);
				break;
			default:
				break;
		}
	}
}
