using UnityEngine;

public class GameRD : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Camera cam = Camera.mainCamera;
		// On aspects wider than 1.6, such as 16:9, this moves 1.6 forward along z.
		if(cam.aspect>1.6f){
			Vector3 t = transform.position;
			t.z += 1.6f;
			transform.position = t;
			Debug.Log("fuck=======");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
