using UnityEngine;

public class tree : MonoBehaviour {
	private bool isPrefab = false;
	
	// Use this for initialization
	void Start () {
		
	}

	
	// Update is called once per frame
	void Update () {
		// Runs every fifth frame only, and only once setPrefab has been called.
		if (Time.frameCount % 5 != 0)
			return;
		
		if(isPrefab){
			float dis = Camera.main.transform.position.z - transform.position.z;
			if(dis > 100f){
			}
		}
	}
	
	public void setPrefab () {
		isPrefab = true;
	}
	
}
