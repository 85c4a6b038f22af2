using UnityEngine;

public class IAPnewsceneFlash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		// A fixed step per frame, so spin speed follows frame rate.
		this.transform.RotateAroundLocal(Vector3.left,0.02f);
	}
}
