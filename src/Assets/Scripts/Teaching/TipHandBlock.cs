using UnityEngine;

public class TipHandBlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		GameObject cObj = GameObject.FindWithTag("GUICamera");
		
		// Reparenting keeps the world position, which is then replaced by the TipHandBlockPS
		// marker's. Needs AnimateBlock on this object.
		transform.parent = cObj.transform;
		Vector3 ps = GameObject.FindWithTag("TipHandBlockPS").transform.position;
		transform.position = ps;
		
		ShowAnim();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void ShowAnim()
	{
		AnimateBlock anim = gameObject.GetComponent<AnimateBlock>();
			anim.play();
	}
}
