/*
 * Animates this object at 6 fps and plays a bump sound with an effect when a layer-18 collider
 * enters its trigger. It destroys itself at start when TempValue.dis is under 300, and later when
 * it is offscreen while a Stone2Corn-tagged object exists.
 */
using UnityEngine;

public class GroundBone : MonoBehaviour {
	public Texture[] frame;
	public GameObject EffectAniam;
	
	int index = 0;
	public bool isRendering = false;
	float lastTime = 0, curtTime = 0;
	// Use this for initialization
	void Start () {
		if(TempValue.dis < 300) {
			Destroy(gameObject);
			Debug.Log("destroy groundBone");
		}
	}
	
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// OnWillRenderObject stamps curtTime whenever a camera renders the object, so a changed
		// stamp since the previous Update means it was drawn in between.
		isRendering = curtTime != lastTime ? true : false;
		lastTime = curtTime;
		
		loopframe();
		
		if(isRendering == false) {
			if(GameObject.FindWithTag("Stone2Corn") != null) {//活动一的石头
				Destroy(gameObject);
			}
		}
	}
	
	public	void loopframe()
	{
	   int tmpIndex = (int)(Time.time * 6) % frame.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = frame[index];
		}
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.layer.Equals(18)) {
			Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
			audio.PlayOneShot((int)sound_type.vehicle_bump);
			
			GameObject EffectObj = (GameObject)Instantiate(EffectAniam);
			EffectObj.transform.parent = transform;
			EffectObj.transform.localPosition = new Vector3(0, 0.5f, 0);
		}
	}
}
