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

	public override void StartWorking()
	{
		GameObject gameLogic = GameObject.FindWithTag("BtnCloud");
		BtnCloud btnCloud = gameLogic.GetComponent<BtnCloud>();
		btnCloud.AddCloud();

		gameLogic = GameObject.FindWithTag("BtnMoon");
		BtnMoon btnMoon = gameLogic.GetComponent<BtnMoon>();
		btnMoon.AddCloud();

		gameLogic = GameObject.FindWithTag("BtnRock");
		BtnRock btnRock = gameLogic.GetComponent<BtnRock>();
		btnRock.AddCloud();

		gameLogic = GameObject.FindWithTag("BtnRain");
		BtnRain btnRain = gameLogic.GetComponent<BtnRain>();
		btnRain.AddCloud();
	}
}
