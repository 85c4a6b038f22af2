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

	public override void PushFunction(){
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot(75);
	}
	
	public override void ReleaseFunction(){
		Application.LoadLevel("about_us");
	}
}
