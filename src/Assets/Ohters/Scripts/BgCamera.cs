using UnityEngine;

public class BgCamera : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate(){
		MoveCamera();
	}
	
	/// <summary>
	/// Follows the main camera's height only; x and z stay where they were placed.
	/// </summary>
	void MoveCamera(){
		Vector3 tempVec3 = new Vector3(transform.position.x,Camera.main.transform.position.y,transform.position.z);
		
		transform.position = tempVec3;
	}
}
