using UnityEngine;

/// <summary>
/// Cancel button shown only while contacting the store.
/// </summary>
public class BtnCancel_IAP : BtnNormalBase {

	// Use this for initialization
	void Start () {
	
		BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	
	}
	
	public override void PushFunction(){
		
	}
	
	public override void ReleaseFunction(){
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		audio.PlayOneShot((int)sound_type.ui_menu_button_01);
		
		// Plays the click, then cancels the pending IAP connection through iOSShareLink.
		iOSShareLink.CancelIAPconnect();
	}
}
