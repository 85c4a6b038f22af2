using UnityEngine;

public class BtnAboutUs : BtnNormalBase{
	private bool isF;

	// Use this for initialization
	void Start () {
		BaseStart();
	}

	// Update is called once per frame
	void Update () {
		BaseUpdate();
	}

	/// <summary>
	/// Sound plays on press; the scene loads only on release.
	/// </summary>
	public override void PushFunction(){
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot((int)sound_type.ui_menu_button_02);
	}
	
	public override void ReleaseFunction(){
		Application.LoadLevel("about_us");
	}
}
