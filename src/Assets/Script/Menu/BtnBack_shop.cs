/*
 * Back button for the shop: on screens wider than 16:10 it moves itself, and on release it hides
 * the goods dialogue and loads the menu scene.
 */
using UnityEngine;

public class BtnBack_shop : BtnNormalBase {

	// Use this for initialization
	void Start () {
		if(Camera.mainCamera.aspect >1.6f)
		{
			transform.position = new Vector3(-40,6.056398f,-19.6f);
		}
		BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	}
	public override void PushFunction ()
	{
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot((int)AudioID.MenuScreen);
	}
	public override void ReleaseFunction ()
	{
		TempValue.staticShopView = false;
		//取消text view
		GameObject obj = GameObject.FindWithTag("GoodsDialogue");
		// The dialogue is hidden by moving it off-screen, not by disabling or destroying it.
		obj.transform.position= new Vector3(-25,-20,-270);
		Application.LoadLevel("menu");
	}
}
