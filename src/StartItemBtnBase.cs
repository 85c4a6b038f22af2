/*
 * On a press, the button first tries the stored item through Spend and falls back to corn saved
 * under CornScore. If neither covers the cost, the button stays and no message is sent.
 */
using UnityEngine;

// 开局道具按钮的预设（StartItemsController 生成；MidScene 的 switchSceneBtn 也是它，props_SkipScene）。
// 按下用掉一个道具，没有道具就付玉米（StartItemsController 因玉米够才显示它：起飞 2000，跳关 8000），然后按钮消失。
public class StartItemBtnBase : ItemBtnBase {

	public override void PushFunction () {
		if (props == "props_HeadStart" && SpendOrPay(2000))
		{
			// 不带卡片：车飞 700 米
			MessageDispatcher.Instance().DispatchMessage(0, 0, MsgSender.myCar, MessageType.FLY, null);
			Destroy(gameObject);
		}
		else if (props == "props_SkipScene" && SpendOrPay(8000))
		{
			// 下一次换场景换成另一种地形
			MessageDispatcher.Instance().DispatchMessage(0, 0, (int)TypeID.TYPE_CONTROLLER, MessageType.Msg_ChangeSceneDistance, null);
			PlayerPrefs.SetInt("SwitchSceneItemUsedTimes", PlayerPrefs.GetInt("SwitchSceneItemUsedTimes", 0) + 1);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Returns true when Spend succeeds, or when CornScore is at least corn, which is then
	/// deducted: 2500 with a cost of 2000 leaves 500, while 1500 returns false and stays 1500.
	/// </summary>
	bool SpendOrPay (int corn) {
		if (Spend())
		{
			return true;
		}
		int cornScore = PlayerPrefs.GetInt("CornScore", 0);
		if (cornScore < corn)
		{
			return false;
		}
		PlayerPrefs.SetInt("CornScore", cornScore - corn);
		return true;
	}
}
