using UnityEngine;

public class AccMaskShow : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sets its own layer to 31 on any entry; only layer 23 shows the accelerate hint.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		gameObject.transform.gameObject.layer = 31;
		if (other.gameObject.layer.Equals(23)) {	
			TeachingBtnAcc temp = GameObject.FindWithTag("TeachingBtnAcc").GetComponent<TeachingBtnAcc>();
			temp.Show();
		}
	}
}
