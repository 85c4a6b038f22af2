/*
 * Turns the left mouse button into button events for this object's collider. BaseUpdate, which
 * subclasses call from Update after BaseStart, fires Push on a press over the button and Release
 * on a let-go over it after such a press. It fires MoveOut when the pointer is dragged off while
 * held.
 */
using UnityEngine;

// 所有屏幕按钮的基类：用显示它的摄像机把指针射线与本按钮的碰撞体做检测
public class BtnBase : MonoBehaviour {
	private bool isPushed;

	protected void BaseStart () {
		isPushed = false;
	}

	protected void BaseUpdate () {
		bool isOn = PointerOn();
		if (Input.GetMouseButtonDown(0))
		{
			if (isOn)
			{
				isPushed = true;
				Push();
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (isPushed && isOn)
			{
				Release();
			}
			isPushed = false;
		}
		else if (isPushed && Input.GetMouseButton(0) && !isOn)
		{
			// Clearing the flag here makes MoveOut fire once, and no Release follows even if the
			// pointer comes back before letting go.
			isPushed = false;
			MoveOut();
		}
	}

	// 指针是否在本按钮上（任一摄像机的射线最先碰到的是本按钮的碰撞体，挡在前面的对话框或遮挡板会挡住它）
	bool PointerOn () {
		RaycastHit hit;
		foreach (Camera cam in Camera.allCameras)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity) && hit.collider == collider)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void Push () {
	}

	public virtual void MoveOut () {
	}

	public virtual void Release () {
	}
}
