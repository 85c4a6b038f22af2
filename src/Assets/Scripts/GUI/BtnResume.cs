/*
 * Release only starts the ticker; this button leaves Time.timeScale untouched itself.
 */
using UnityEngine;

// 暂停界面上的继续按钮：暂停中按下，开始 "Ready…Go" 倒计时；倒计时完了 TimeTicker.PlayEnd 恢复时间、收起暂停界面
public class BtnResume : BtnPauseNormalBase {
	public TimeTicker ticker;

	void Start () {
		BaseStart ();
	}

	void Update () {
		BaseUpdate ();
	}

	public override void ReleaseFunction () {
		ticker.play();
	}
}
