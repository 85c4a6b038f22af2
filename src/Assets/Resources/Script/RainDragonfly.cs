/*
 * A sprite that picks a random side at Start, then drifts with random iTween moves. It destroys
 * itself once the background camera is more than destroyDis past it in z.
 */
using UnityEngine;

public class RainDragonfly : SpriteAnim {
	
	float lookat;
	float min;
	float max;
	
	// Use this for initialization
	void Start () {
		base.Start ();
		// Random.Range(0,2) returns 0 or 1, so each side is about equally likely.
		if(Random.Range(0,2) > 0){
			lookat = -1.55f;
			min = -9.55f;
			max = 0f;
		}else{
			transform.Rotate (0, -180, 0);
			lookat = 1.55f;
			min = 0f;
			max = 9.55f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
		if(backGroundCamera.transform.position.z - transform.position.z > destroyDis){
			Destroy(gameObject);
		}
		iTween.MoveUpdate(gameObject, iTween.Hash("x",transform.position.x, "y",transform.position.y + Random.Range(-9.55f, 9.55f), "z",transform.position.z + Random.Range(min,max),"time",3.0f,"EaseType","easeOutBack")); 
	}
	
	/// <summary>
	/// AddActions and ShakeSmall call each other through oncomplete, so they loop once either one
	/// starts.
	/// </summary>
	void AddActions () {
		iTween.MoveAdd(gameObject, iTween.Hash("x",0, "y",lookat, "z",-6.55f,"time",2.0f,"EaseType","easeOutBack","oncomplete","ShakeSmall")); 
	}
	
	void ShakeSmall () {
		iTween.ShakePosition(gameObject, iTween.Hash("x",0, "y",0.5f, "z",0.3f,"time",1.0f,"EaseType","easeOutBack","oncomplete","AddActions")); 
	}
}
