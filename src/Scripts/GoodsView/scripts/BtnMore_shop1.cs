/*
 * Switches the shop from the goods camera to the share camera. It runs when this button is
 * released, and also from the buy buttons when coins run short. Start parks the share camera,
 * disabled, with its TouchMove off. It opens the view at once if TempValue.gameover_to_shop is
 * set. ReleaseFunction disables the goods camera and its TouchMove and shifts that camera up 40
 * units. It then enables the share camera at y -20, moves the background and ends with the shared
 * cancel logic.
 */
using UnityEngine;

public class BtnMore_shop1 : BtnNormalBase {
	public Camera goods_camera, share_camera;
	public GameObject background_classes;
	bool isF=false;
	// Use this for initialization
	void Start () {
		// When the main camera's width-to-height ratio is above 1.6, the button moves to a fixed
		// alternative position before BaseStart runs.
		if(Camera.mainCamera.aspect > 1.6f)
		{
			transform.position = new Vector3(-40.0f, 6.056398f, -1.4f);
		}
		BaseStart ();
		
		share_camera.transform.position = new Vector3(-5.0f, 0.0f, -59.78322f);
		share_camera.enabled = false;
		TouchMove cammove = share_camera.GetComponent<TouchMove>();
		cammove.enabled = false;
		// This call comes after the share camera is set up, so a direct entry from game over
		// overrides the default disabled state.
		if(TempValue.gameover_to_shop)
			ReleaseFunction();
		
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate ();
	
	}
	
	public override void PushFunction(){
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		audio.PlayOneShot((int)sound_type.ui_menu_button_02);
	}
	
	public override void ReleaseFunction(){
		TempValue.staticShopView =false;
		GameObject goods = GameObject.FindWithTag ("GoodsDialogue");
		goods.transform.position = new Vector3(-25.0f,-20f,  -270);
		goods_camera.enabled = false;
		// The offset is relative, so each call adds another 40 units to the camera's y.
		goods_camera.transform.position = new Vector3(goods_camera.transform.position.x, 
			goods_camera.transform.position.y + 40, goods_camera.transform.position.z);
		TouchMove cammove = goods_camera.GetComponent<TouchMove>();
		cammove.enabled = false;
		
		share_camera.enabled = true;
		share_camera.transform.position = new Vector3(-5.0f,-20.0f,  -59.78322f);
		TouchMove cammove_share=share_camera.GetComponent<TouchMove>();
		cammove_share.enabled = true;
		cammove_share.StateSet(false);
		background_classes.transform.localPosition = new Vector3(2.5f, 0.0f, 24.8f);
		
		// This resets the dialogs and clears the selection tags, and its click sound also plays on
		// this path.
		FunctionBtnCancel();
	}
	
	private void FunctionBtnCancel()
	{
		GameObject goodsDialogue = GameObject.FindWithTag("GoodsDialogue");
		BtnCancel_shop cancel = goodsDialogue.GetComponentInChildren<BtnCancel_shop>();
		cancel.ReleaseFunction ();
	}
}
