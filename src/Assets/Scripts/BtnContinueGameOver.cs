/*
 * On release it takes the revive price from CornScore, hides the dialog, restarts time and tells
 * the car (id 4) to fly again.
 */
using UnityEngine;

// 复活对话框（OtherOpportunityGUI）上的“继续”按钮：AnimateBtn 播完后启用，游戏暂停时按
public class BtnContinueGameOver : BtnPauseNormalBase {
	public OtherOpportunityGUI otherOpportunityGUI;

	void Start () {
		BaseStart();
	}

	void Update () {
		BaseUpdate();
	}

	public override void ReleaseFunction () {
		// The price doubles per revive: ReviveCount 1 costs 500, 2 costs 1000, 3 costs 2000.
		int price = 500 * (int)Mathf.Pow(2, TempValue.ReviveCount - 1);
		PlayerPrefs.SetInt("CornScore", PlayerPrefs.GetInt("CornScore", 0) - price);
		otherOpportunityGUI.Hide();
		Time.timeScale = 1;
		TempValue.willOverTime = Time.time;
		MessageDispatcher.Instance().DispatchMessage(0.0f, 0, MsgSender.myCar, MsgReceiver.CarFlyStartInGameover, null);
	}
}
