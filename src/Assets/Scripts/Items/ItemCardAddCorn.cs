/*
 * An immediate item card that plays the corn sound on Start and, when working, adds cornCount to
 * the stepNum of the CornScore-tagged Numbers component.
 */
using UnityEngine;

public class ItemCardAddCorn : ItemCardImmediateBase
{
	public int cornCount = 200;
	
	void Start ()
	{
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.prop_corns);
		BaseStart();
	}
	
	// Update is called once per frame
	void Update ()
	{		
		BaseUpdate();
	}

	public override void StartWorking()
	{
		GameObject tips = GameObject.FindWithTag("CornScore");
		Numbers score = tips.GetComponent<Numbers>();
		score.stepNum += cornCount;
	}
}
