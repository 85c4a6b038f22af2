using UnityEngine;

public class PerfectIsShit : BtnNormalBase {
	
	// Use this for initialization
    void Start()
    {
        BaseStart();
    }

    // Update is called once per frame
    void Update()
    {
        BaseUpdate();
    }

    public override void PushFunction()
    {
		Audio audioScript = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		// A press only plays the click; the reset happens on release.
		audioScript.PlayOneShot((int)sound_type.ui_menu_button_01);
    }
	
	
	public override void ReleaseFunction ()
	{
		// Erases every saved PlayerPrefs value, including the counters, then loads the menu scene.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("menu");
	}
}
