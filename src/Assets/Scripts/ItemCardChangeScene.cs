using UnityEngine;

public class ItemCardChangeScene : ItemCardImmediateBase {
    
	// Use this for initialization
	void Start () {
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        // Plays on Start, about one second before StartWorking counts the effect.
        audio.PlayOneShot((int)sound_type.prop_skip_scene);
        BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
        BaseUpdate();
	}

    public override void StartWorking()
    {
        PlayerPrefs.SetInt("props_SkipScene", PlayerPrefs.GetInt("props_SkipScene", 0) + 1);
    }
}
