/*
 * Pause-style button whose release moves its parent panel to (0, -60, 0) and spawns a new copy of
 * the tryAgain prefab under the GUICamera-tagged object, at local (-14, 0, 0); unlike BtnCloseGUI,
 * it leaves Time.timeScale unchanged.
 */
using UnityEngine;

public class BtnCloseTryAgainGUI : BtnPauseNormalBase {
	public GameObject tryAgain;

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

		GameObject temp = (GameObject)Instantiate(tryAgain);
		GameObject tmpGUICamera = GameObject.FindWithTag("GUICamera");
		temp.transform.parent = tmpGUICamera.transform;
		temp.transform.localPosition = new Vector3(-14, 0, 0);
	}
}
