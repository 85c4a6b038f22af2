/*
 * Timed card that plays the corn-protection sound as soon as it appears and tags its object
 * "Stone2Corn". Every working hook is left empty, so willOver does not remove it early.
 */
using UnityEngine;

public class ItemCardStone2Corn : ItemCardStateBase {
	
	// Use this for initialization
	void Start () {
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.prop_corn_protection);

        this.tag = "Stone2Corn";
        BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
        BaseUpdate();
	}

    public override void StartWorking()
    {

    }

    public override void UpdateWorking()
    {
        
    }

    public override void EndWorking()
    {

    }
}
