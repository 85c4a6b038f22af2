/*
 * When a collider on layer 23 enters this trigger, it shows the TapToFlyAnim on the object tagged
 * TipsTapToFlyPS. It also stamps that animation's startTime so its Update hides it shortly
 * afterwards.
 */
using UnityEngine;

public class TapFlyShow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other){
		// The layer is changed before the check, so any entering collider moves this object to
		// layer 31.
		this.transform.gameObject.layer = 31;
		if(other.gameObject.layer.Equals(23))
		{
			GameObject obj=GameObject.FindWithTag("TipsTapToFlyPS");
			if(!obj){
				return;
			}
			TapToFlyAnim anmi=obj.GetComponent<TapToFlyAnim>();
			if(anmi){
				anmi.renderer.enabled=true;
				anmi.startTime=System.Convert.ToInt32(Time.realtimeSinceStartup);
			}
		}
	}
}
