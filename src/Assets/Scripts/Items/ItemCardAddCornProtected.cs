/*
 * A state item card that stores a corn-protection prop. StartWorking schedules SetAnim 0.01 s
 * later, which flies the card to the ItemPS2 position and shrinks it. When the move ends, AddItem
 * raises the saved props_CornProtection count, calls Initialization on the ItemsController and
 * parks the card at the hide position.
 */
using UnityEngine;

public class ItemCardAddCornProtected : ItemCardStateBase
{
	// Use this for initialization
	void Start ()
	{
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.prop_corn_protection);
		BaseStart();
	}
	
	// Update is called once per frame
	void Update ()
	{		
		BaseUpdate();
	}
	
	public override void StartWorking()
	{
		Invoke("SetAnim",0.01f);
	}

	void SetAnim(){
		GameObject itemPs = GameObject.FindWithTag("ItemPS2");

			iTween.MoveTo(this.gameObject,
							iTween.Hash("delay",0.3f,
										"position",itemPs.transform.position,
										"time",0.4f,
										"EaseType","linear",
										"oncomplete",
										"AddItem")
							);

			// Shrinks x and z to 40% after the same 0.3 s delay as the move, so both run together.
			iTween.ScaleTo(this.gameObject,
							iTween.Hash("delay",0.3f,
										"x",this.gameObject.transform.localScale.x*0.4f,
										"z",this.gameObject.transform.localScale.z*0.4f)
							);
	}

	void AddItem(){
		PlayerPrefs.SetInt("props_CornProtection",PlayerPrefs.GetInt("props_CornProtection",0)+1);
		ItemsController itemsController = GameObject.FindWithTag ("ItemsController").GetComponent<ItemsController>();
		itemsController.Initialization();
		// The card is moved out of view rather than destroyed.
		this.transform.position = MyValues.hidePosition;
	}
}
