/*
 * Protection card that keeps TempValue.isProtected true in every frame of its working state and
 * clears it in EndWorking. Update also calls EndWorking on every frame once 11 s have passed since
 * Start, independent of the state machine's own timer.
 */
using UnityEngine;

public class NoCardAddCornProtected : ItemCardStateBase {
	
    private float enterTime;

	// Use this for initialization
	void Start () {
        enterTime = Time.time;
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.prop_corn_protection);

        BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
        BaseUpdate();

        if (Time.time - enterTime > 11)
        {
            EndWorking();
        }
    }

    public override void StartWorking()
    {
        TempValue.isProtected = true;
    }

    public override void UpdateWorking()
    {
        TempValue.isProtected = true;
    }

    public override void EndWorking()
    {
        TempValue.isProtected = false;
    }
}
