using UnityEngine;

public class GroundSpider : SpriteAnim {
	
	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		
		//destroy
		if(backGroundCamera.transform.position.z-transform.position.z > destroyDis){
			Destroy(this.gameObject);
		}
	}
}
