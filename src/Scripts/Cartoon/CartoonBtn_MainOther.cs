/*
 * Button that starts at its shown spot, plays a menu sound through the object tagged Audio when
 * pressed, and loads the menu scene on release; Show and Hide switch its local position between
 * two fixed points.
 */
using UnityEngine;

public class CartoonBtn_MainOther : BtnNormalBase {
	private Vector3 position;
	private Vector3 Stay;

	// Use this for initialization
	void Start () 
	{
		Stay = new Vector3(719,369,49);
		
		// Screens wider than 16:10 (aspect above 1.6) use the first shown position.
		if(Camera.main.aspect > 1.6f)
		{
			position = new Vector3(158,82,40.39746f);
		}else{
			position = new Vector3(132.329f,83.97396f,17.5493f);
		}
		
		Show();
		BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	}
	
	public override void PushFunction()
	{
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot((int)sound_type.ui_menu_button_02);
	}
	
	public override void ReleaseFunction()
	{
		Application.LoadLevel("menu");
	}
	
	public void Show()
	{
		transform.localPosition = position;
	}
	public void Hide()
	{
		transform.localPosition = Stay;
	}
}
