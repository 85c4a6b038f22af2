/*
 * Routes BtnBase's Push and Release to PushFunction and ReleaseFunction; MoveOut stays empty.
 */
using UnityEngine;

public class BtnNormalBase : BtnBase {

	public override void Push () {
		PushFunction();
	}

	public override void Release () {
		ReleaseFunction();
	}

	public virtual void PushFunction () {
	}

	public virtual void ReleaseFunction () {
	}
}
