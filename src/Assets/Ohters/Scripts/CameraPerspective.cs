using UnityEngine;

public class CameraPerspective : MonoBehaviour {
	Vector3 tempVec3;
	
	// Use this for initialization
	void Start () {
		
		tag = "CameraPerspective";
		
	}
	
	// Update is called once per frame
	void Update () {
		
		tempVec3 = transform.position;
		tempVec3.z = Camera.main.transform.position.z;
		// Tracks the main camera in y and z, kept 666 units above it.
		tempVec3.y = Camera.main.transform.position.y + 666;
		transform.position = tempVec3;
		
	}
}
