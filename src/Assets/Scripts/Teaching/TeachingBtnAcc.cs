/*
 * Starts parked at local y -15. Show sends an ID_ACCMASK MSG_MIDEND message, moves the button to
 * its local origin and, when the camera aspect exceeds 1.6, pushes it 1.6 further along world z.
 */
using UnityEngine;

public class TeachingBtnAcc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Hide();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Hide()
	{
		transform.localPosition = new Vector3(0, -15, 0);
	}
	
	public void Show()
	{
        MessageDispatcher.Instance().DispatchMessage(0f, 0, (int)ID.ID_ACCMASK, (int)MSG.MSG_MIDEND, null);

		transform.localPosition = new Vector3(0, 0, 0);
		if( Camera.mainCamera.aspect > 1.6f )
		{
			Vector3 pos = transform.position;
			pos.z += 1.6f;
			transform.position = pos;
		}
	}
}
