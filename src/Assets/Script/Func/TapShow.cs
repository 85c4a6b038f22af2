/*
 * When a collider on layer 23 enters this trigger and TempValue.willOver is false, it shows the
 * TapToFlyAnim on the object tagged TipsTapPS. It also stamps that animation's startTime so the
 * animation hides itself soon after.
 */
using UnityEngine;

public class TapShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		// The layer change happens for every entering collider, even when no tip is shown.
		this.transform.gameObject.layer = 31;
		if(other.gameObject.layer.Equals(23)&&!TempValue.willOver)
		{
			GameObject obj=GameObject.FindWithTag("TipsTapPS");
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
