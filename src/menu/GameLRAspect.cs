using UnityEngine;

public class GameLRAspect : MonoBehaviour {
	
	public float d;
	// Use this for initialization
	void Start () {
		Camera cam = Camera.mainCamera;
		// Screens wider than 1.6, such as 16:9 at about 1.78, shift by d along z.
		if(cam.aspect>1.6f){
			Vector3 t = transform.position;
			t.z += d;
			transform.position = t;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
