/*
 * Moves the goods camera to the deepest section on release, at z -240 with a scroll limit of -34.
 * It also hides the goods dialog and swaps the background texture, but unlike the category buttons
 * it does not call BtnCancel_shop.
 */
using UnityEngine;

public class BtnMore_shop : BtnNormalBase {
	public Camera goods_camera;
	public GameObject background_classes;
	public Texture nextbackground;
	// Use this for initialization
	void Start () {
	
		BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	
	}
	
	public override void PushFunction(){
		
	}
	
	public override void ReleaseFunction(){
		TempValue.staticShopView =false;
		GameObject goods = GameObject.FindWithTag ("GoodsDialogue");
		goods.transform.position = new Vector3(-25.0f,-20.0f,  -270);
		
		TouchMove cammove = goods_camera.GetComponent<TouchMove>();
		cammove.viewLimit = -34.0f;
		cammove.StateSet(false);
		
		background_classes.renderer.material.mainTexture = nextbackground;
		goods_camera.transform.localPosition = new Vector3(-5.0f, -20.0f, -240.0f);

	}
}
