/*
 * Timed card that tags its object "DoubleCorn" and plays the power sound when its working period
 * begins. UpdateWorking is overridden empty, so unlike the base it is not removed when
 * TempValue.willOver is set.
 */
using UnityEngine;

public class ItemCardDoubleCorn : ItemCardStateBase {
	
    private StrawController strawControl;
    private int nowStraw;

	// Use this for initialization
	void Start () {
        this.tag = "DoubleCorn";
        BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
        BaseUpdate();
	}

    public override void StartWorking()
    {
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.prop_power);
    }

    public override void UpdateWorking()
    {
    }

    public override void EndWorking()
    {
        
    }
}
