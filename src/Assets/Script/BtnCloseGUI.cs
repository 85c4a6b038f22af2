using UnityEngine;

/// <summary>
/// Close button for a paused panel; all work happens on release, since PushFunction does nothing.
/// </summary>
public class BtnCloseGUI : BtnPauseNormalBase {
	
	// Use this for initialization
	void Start () {
		BaseStart ();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate ();
	}

	public override void PushFunction () {
	}
	
	public override void ReleaseFunction(){
		transform.parent.position = new Vector3(0, -60, 0);
		// Resumes game time, which the pause left stopped.
		Time.timeScale = 1;
	}
}
