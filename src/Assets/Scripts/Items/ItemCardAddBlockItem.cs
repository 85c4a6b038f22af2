/*
 * An immediate item card that calls AddCloud on the four tagged buttons BtnCloud, BtnMoon, BtnRock
 * and BtnRain when it starts working. On Start it plays the prop-stop sound and takes its texture
 * from cards indexed by TempValue.curLandsType, so cards needs one entry per land type.
 */
using UnityEngine;

public class ItemCardAddBlockItem : ItemCardImmediateBase
{
	public Texture[] cards;   
	// Use this for initialization
	void Start ()
	{
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.prop_stop);
		renderer.material.mainTexture=cards[TempValue.curLandsType];
		BaseStart();
	}
	
	// Update is called once per frame
	void Update ()
	{		
		BaseUpdate();
	}

	/// <summary>
	/// Each tag lookup must find its object, or the call on it fails.
	/// </summary>
	public override void StartWorking()
	{
		GameObject btnObj = GameObject.FindWithTag("BtnCloud");
		BtnCloud btnCloud = btnObj.GetComponent<BtnCloud>();
		btnCloud.AddCloud();

		btnObj = GameObject.FindWithTag("BtnMoon");
		BtnMoon btnMoon = btnObj.GetComponent<BtnMoon>();
		btnMoon.AddCloud();

		btnObj = GameObject.FindWithTag("BtnRock");
		BtnRock btnRock = btnObj.GetComponent<BtnRock>();
		btnRock.AddCloud();

		btnObj = GameObject.FindWithTag("BtnRain");
		BtnRain btnRain = btnObj.GetComponent<BtnRain>();
		btnRain.AddCloud();
	}
}
