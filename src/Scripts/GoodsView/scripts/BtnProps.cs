/*
 * Category button that switches the goods camera to the props section when pressed. It hides the
 * goods dialog and sets the TouchMove scroll limit to -34 with StateSet(false). It then swaps the
 * background texture, moves the camera to z -120, and finally closes any open dialog and selection
 * through BtnCancel_shop.
 */
using UnityEngine;

public class BtnProps : BtnNormalBase {
	public GameObject background_classes;
	public Texture nextbackground;
	public Camera goods_camera;
	// Use this for initialization
	void Start () {
	
		BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	
	}
	
	public override void PushFunction(){
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		audio.PlayOneShot((int)sound_type.ui_menu_button_01);
		
		TempValue.staticShopView =false;
		GameObject goods = GameObject.FindWithTag ("GoodsDialogue");
		goods.transform.position = new Vector3(-25.0f,-20.0f,  -270);
		
		TouchMove cammove = goods_camera.GetComponent<TouchMove>();
		cammove.viewLimit = -34.0f;
		cammove.StateSet(false);
		
		background_classes.renderer.material.mainTexture = nextbackground;
		// Each section sits at its own camera depth: Skills -90, Props -120, Vehicle -150, Tires
		// -180, Characters -210 and BtnMore_shop -240.
		goods_camera.transform.localPosition = new Vector3(-5.0f, -20.0f, -120.0f);
		FunctionBtnCancel();
	}
	
	public override void ReleaseFunction(){
		
	}
	
	private void FunctionBtnCancel()
	{
		GameObject goodsDialogue = GameObject.FindWithTag("GoodsDialogue");
		BtnCancel_shop cancel = goodsDialogue.GetComponentInChildren<BtnCancel_shop>();
		cancel.ReleaseFunction ();
	}
}
