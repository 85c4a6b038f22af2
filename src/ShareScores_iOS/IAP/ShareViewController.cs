/*
 * Shows one of two tips by moving the view to (0,0,10). Update hides it 2.5 seconds later by
 * moving it to (0,-50,0) and turning off both renderers. An enterTime of -1 means nothing is
 * shown.
 */
using UnityEngine;

// 商店分享页的提示（同 IAPViewController）：今天已分享过 / 分享成功
public class ShareViewController : MonoBehaviour {
	public GameObject ShareMoreThanOne;
	public GameObject ShareSuccess;
	private float enterTime;

	void Start () {
		HideView();
	}

	void Update () {
		if (enterTime > 0)
		{
			// Showing a tip again before this runs out restarts the 2.5 seconds.
			if (Time.time - enterTime >= 2.5f)
			{
				HideView();
			}
		}
	}

	private void ShowView () {
		enterTime = Time.time;
		transform.localPosition = new Vector3(0, 0, 10);
	}

	private void HideView () {
		enterTime = -1;
		transform.localPosition = new Vector3(0, -50, 0);
		ShareMoreThanOne.renderer.enabled = false;
		ShareSuccess.renderer.enabled = false;
	}

	public void ShowShareMoreThanOneTag () {
		ShowView();
		ShareMoreThanOne.renderer.enabled = true;
		ShareSuccess.renderer.enabled = false;
	}

	public void ShowShareSuccessTag () {
		ShowView();
		ShareMoreThanOne.renderer.enabled = false;
		ShareSuccess.renderer.enabled = true;
	}
}
