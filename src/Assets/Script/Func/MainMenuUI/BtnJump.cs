/*
 * Sends the jump message to entity 4 on press, not on release.
 */
using UnityEngine;

// 跳跃按钮（tag "BtnJump"）：按下时通知车跳（CarJump 处理，连按两次为二段跳）
public class BtnJump : BtnNormalBase {

	void Start () {
		BaseStart();
	}

	void Update () {
		BaseUpdate();
	}

	public override void PushFunction () {
		MessageDispatcher.Instance().DispatchMessage(0.0f, 0, MsgSender.myCar, MsgReceiver.jump, null);
	}
}
