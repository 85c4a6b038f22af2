/*
 * An immediate item card that plays the headlight sound on Start. When working, it adds one to the
 * saved props_HeadLight count and then calls Initialization on the ItemsController found by tag.
 */
using UnityEngine;

public class ItemCardAddheadLight : ItemCardImmediateBase
{
	public int cornCount = 200;
	void Start ()
	{
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.prop_headlight);
		BaseStart();
	}
	
	// Update is called once per frame
	void Update ()
	{		
		BaseUpdate();
	}

	public override void StartWorking()
	{
		PlayerPrefs.SetInt("props_HeadLight",PlayerPrefs.GetInt("props_HeadLight",0)+1);
		ItemsController itemsController = GameObject.FindWithTag ("ItemsController").GetComponent<ItemsController>();
		itemsController.Initialization();
	}
}
