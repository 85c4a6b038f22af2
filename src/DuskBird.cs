using UnityEngine;

public class DuskBird : SpriteAnim {
	
	private float lookat;
	// Use this for initialization
	void Start () {
		base.Start();
		
		// Integer Random.Range never returns 2, so each bird gets an even chance of either flight
		// direction.
		if(Random.Range(0,2)>0){
			lookat = 0.15f;
		}else{
			transform.Rotate(0, 0, 180.0f);
			lookat = -0.15f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		
		//move
		AddActions();
		
		//destroy
		if(backGroundCamera.transform.position.z-transform.position.z > destroyDis){
			Destroy(this.gameObject);
		}
	}
	
	void AddActions(){
		Vector3 t = transform.position;
		t.z += lookat;
		transform.position = t;
	}
}
