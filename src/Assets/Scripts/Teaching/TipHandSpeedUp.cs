using UnityEngine;

public class TipHandSpeedUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		GameObject cObj = GameObject.FindWithTag("GUICamera");
		
		// Reparenting keeps the world position, which is then replaced by the TipHandSpeedUpPS
		// marker's. Needs AnimateOnce on this object.
		transform.parent = cObj.transform;
		Vector3 ps = GameObject.FindWithTag("TipHandSpeedUpPS").transform.position;
		transform.position = ps;
		
		ShowAnim();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void ShowAnim()
	{
		    AnimateOnce anim = gameObject.GetComponent<AnimateOnce>();
       		anim.play();
	}
}
