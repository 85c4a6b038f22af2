/*
 * Back button inside the shop that either returns to the gameover scene or switches from the share
 * camera back to the goods camera. Press plays a sound and already hides the goods dialogue.
 * Release repeats that hide, then resets both cameras, their TouchMove scrolling and the class
 * background.
 */
using UnityEngine;

public class BtnBack_shop1 : BtnNormalBase {
	
	public Camera goods_camera;
	public Camera share_camera;
	public GameObject background_classes;


	bool isF;
	// Use this for initialization
	void Start () {
	
		if(Camera.mainCamera.aspect>1.6f)
		{
			transform.localPosition =new Vector3(16.03381f,3.489936f,11.77f);
		}
		
		
		BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	}
	
	public override void PushFunction() {
		
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot((int)AudioID.MenuDeceasedSkin);
		TempValue.staticShopView = false;
		//取消text view
		GameObject obj = GameObject.FindWithTag("GoodsDialogue");
		obj.transform.position= new Vector3(-25,-20,-270);
		

	}
	
	public override void ReleaseFunction() {
		
		// When the shop was opened from gameover, release loads that scene and skips every camera
		// reset below.
		if(TempValue.gameover_to_shop){
			Application.LoadLevel("gameover");
			return;
		}
		TempValue.staticShopView = false;
		//取消text view
		GameObject obj = GameObject.FindWithTag("GoodsDialogue");
		obj.transform.position= new Vector3(-25,-20,-270);
	
		
		goods_camera.enabled=true;
		// The 40-unit shift is relative to the camera's current position, not a reset to a fixed
		// spot.
		goods_camera.transform.position=new Vector3(goods_camera.transform.position.x,goods_camera.transform.position.y-40f,goods_camera.transform.position.z);
		share_camera.enabled=false;
		share_camera.transform.position=new Vector3(-2f,0f,-59.78322f);
		
		TouchMove sht=share_camera.GetComponent<TouchMove>();
		sht.enabled=false;
		
		background_classes.transform.localPosition=new Vector3(-0.115f,0,0);
		
		TouchMove gt = goods_camera.GetComponent<TouchMove>();
		gt.enabled=true;
		gt.StateSet(false);
		
		
	}
	
}
