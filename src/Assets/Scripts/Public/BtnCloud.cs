/*
 * Counts interception charges both on this button and in the shared TempValue.blockItemCount. A
 * press spawns at most one cover at a time, lowers the shared count and adds one to the saved
 * BlockItemUsedTimes tally.
 */
using UnityEngine;

// 拦截按钮（tag "BtnCloud"；BtnMoon/BtnRock/BtnRain 同理）：
// AddCloud 加一次拦截，按下时若有拦截且没有正在用的遮挡物，就把遮挡物（CoverCloud 等的预设）扔向 boss。
// 遮挡物结束时自己减去这次拦截（CoverCloud.Destroy）。
public class BtnCloud : BtnNormalBase {
	public GameObject cover;
	public int Num_coverCloud;
	private GameObject curCover;

	void Start () {
		BaseStart();
	}

	void Update () {
		BaseUpdate();
	}

	public void AddCloud () {
		Num_coverCloud++;
		TempValue.blockItemCount++;
	}

	public override void PushFunction () {
		// curCover is empty before the first press and again once the previous cover is destroyed,
		// so only one cover is in flight at a time.
		if (Num_coverCloud > 0 && !curCover)
		{
			curCover = (GameObject)Instantiate(cover);
			curCover.SendMessage("Move");
			TempValue.blockItemCount--;
			PlayerPrefs.SetInt("BlockItemUsedTimes", PlayerPrefs.GetInt("BlockItemUsedTimes", 0) + 1);
		}
	}
}
