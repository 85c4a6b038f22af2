using UnityEngine;

public class BtnShareInPause : BtnNormalBase {
	
	// Use this for initialization
	void Start () {
		
		base.BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		
		base.BaseUpdate();
	}
	
	public override void PushFunction()
	{
		Audio BGMAudio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		BGMAudio.PlayOneShot(Sound.BTN);
	}
	
	public override void ReleaseFunction()
	{
		// Shares from the pause screen with the current land type.
		iOSShareLink.ShareInPause(6,2,TempValue.curLandsType);
		
	}
	
}
