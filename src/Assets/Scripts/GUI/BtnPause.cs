/*
 * On release it freezes game time and shows the pause interface at its parent's origin.
 */
using UnityEngine;

// 游戏中的暂停按钮（tag "BtnPause"）：停住时间，把暂停界面（倒计时 TimeTicker 的父物体）移到 (0,0,0)
public class BtnPause : BtnNormalBase {
	public GameObject pauseGUI;

	void Start () {
		BaseStart ();
	}

	void Update () {
		BaseUpdate ();
	}

	public override void ReleaseFunction () {
		Time.timeScale = 0;
		pauseGUI.transform.localPosition = Vector3.zero;
	}
}
