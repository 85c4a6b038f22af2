/*
 * A shop button whose confirmed tap replaces the current goods note with a fresh copy of
 * goods_note at note_position. It then moves the dialogue next to the GoodsCamera object, sets the
 * shop-view flag and records good_name.
 */
using UnityEngine;

public class BtnGoods : BtnGoodsBase {
	
	
	public GameObject goods_note;
	private GameObject dialogueView;
	private GameObject goods_camera;
	
	public GameObject note_position;
	
	// Use this for initialization
	void Start () {
		
		dialogueView = GameObject.FindWithTag("GoodsDialogue");
		
		goods_camera = GameObject.FindWithTag("GoodsCamera");
		
		
		base.BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
	
		base.BaseUpdate();
	}
	
	public override void PushFunction()
	{
		
	}
	
	public override void ReleaseFunction()
	{
		// FindWithTag returns a single object. Destroying it before instantiating keeps repeated
		// taps from stacking notes.
		GameObject lastNote = GameObject.FindWithTag("GoodsNote");
		if (lastNote)
		{
			Destroy(lastNote);
		}
			
		
		GameObject NewNote = (GameObject)Instantiate(goods_note);
			
		NewNote.transform.parent = this.note_position.transform.parent;
		NewNote.transform.position = note_position.transform.position;
		dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10.0f, goods_camera.transform.position.y, goods_camera.transform.position.z);
		// This flag also stops TouchMove from scrolling.
		TempValue.staticShopView = true;
		
		TempValue.good_name = good_name;
					
	}
}
