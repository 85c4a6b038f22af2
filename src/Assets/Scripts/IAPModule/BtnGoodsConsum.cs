/*
 * A button for stackable items. Every frame it shows the stored count of good_name, capped at 99,
 * and hides the count decorations when the count is zero. A tap at 99 shows LimitTag instead.
 * Otherwise it builds a purchase note with the price and picks the pay or more note from
 * CornScore. It also moves the dialogue, sets the shop flag and retags itself CurrConsumGood.
 */
using UnityEngine;

public class BtnGoodsConsum : BtnGoodsBase {
	
	
	public GameObject goods_note;
	private GameObject dialogueView;
	private GameObject goods_camera;
	
	public GameObject note_position;
	public GameObject goods_Num;
	public GameObject[] FadeGoodsNumTag;
	public GameObject LimitTag;
	
	public int indexTag;
	
	GameObject highLightB;
	private bool isX;

	// Use this for initialization
	void Start () {
		
		dialogueView = GameObject.FindWithTag("GoodsDialogue");
		
		goods_camera = GameObject.FindWithTag("Showcase");
	
		base.BaseStart();
		
		highLightB = GameObject.Find("highLigtBtn");
	}
	
	// Update is called once per frame
	void Update () {
		
		base.BaseUpdate();
		
		SetGoodsCount();
	}
	
	public override void PushFunction()
	{
		
	}
	
	public override void ReleaseFunction()
	{
		Numbers goodsNum = goods_Num.GetComponentInChildren<Numbers>();
		
		// This reads the displayed number, which SetGoodsCount caps at 99 each frame, so any
		// stored count of 99 or more blocks the purchase.
		if (goodsNum.number >= 99)
		{
			CantGetMoreThis();
			return;
		}
		
		GameObject lastNote = GameObject.FindWithTag("GoodsNote");
		if (lastNote)
		{
			Destroy(lastNote);
		}
		
		
		GameObject NewNote = (GameObject)Instantiate(goods_note);
		
		PriceNum newPirceNum = note_price.GetComponent<PriceNum>();
		PriceTag newPriceTag = good_price.GetComponent<PriceTag>();
		// The price is copied onto the note before PayNote, which may unhide note_price.
		newPirceNum.number = newPriceTag.good_price;
		newPirceNum.setNumber();
		
		NewNote.transform.parent = this.note_position.transform.parent;
			
		PayNote();
		
		NewNote.transform.position = note_position.transform.position;
		dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10.0f, goods_camera.transform.position.y, goods_camera.transform.position.z - 2.3f);
		TempValue.staticShopView = true;
		
		TempValue.good_name = good_name;

        // The tag marks this button as the current consumable, and nothing shown here resets it.
        this.tag = "CurrConsumGood";
		
	}
	
	public override void PayNote()
	{
		note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
		note_equip.SetHide();
		
		PriceTag good_pt = good_price.GetComponent<PriceTag>();
		// The item counts as affordable when the balance minus the price is at least zero. A
		// balance of 100 and a price of 100 shows the pay note.
		if ( PlayerPrefs.GetInt("CornScore", 0) - good_pt.good_price >= 0)
		{
			note_pay.renderer.enabled = true;
			note_more.renderer.enabled = false;
		}
		else
		{
			note_pay.renderer.enabled = false;
			PriceNum note_pt = note_price.GetComponent<PriceNum>();
			note_pt.setHide(false);
			note_more.renderer.enabled = true;
		}	
	}
	
	public void SetGoodsCount()
	{		
		Numbers goodsNum = goods_Num.GetComponentInChildren<Numbers>();
		goodsNum.number = PlayerPrefs.GetInt(good_name,0);
		if (goodsNum.number > 99)
		{
			goodsNum.number = 99;
		}
		
		goodsNum.setNumber();
		
		// When the count is zero or less, every renderer in FadeGoodsNumTag is hidden.
		if (goodsNum.number <= 0)
		{
			FadeGameObjects(FadeGoodsNumTag, false);
		}
		else
		{
			FadeGameObjects(FadeGoodsNumTag, true);
		}
	}
	
	private void FadeGameObjects(GameObject[] gameObjects,bool visible)
	{
		for (int i = 0; i <= gameObjects.Length-1; i++)
		{
			gameObjects[i].renderer.enabled = visible;
		}
	}
	
	private void CantGetMoreThis()
	{
		// Places LimitTag beside the Showcase camera and stamps enterTime for LimitTagView.
		LimitTag.transform.position = new Vector3(this.goods_camera.transform.position.x - 10.0f, this.goods_camera.transform.position.y, this.goods_camera.transform.position.z); 
		LimitTagView limitTagView = LimitTag.GetComponent<LimitTagView>();
		limitTagView.enterTime = Time.time;
		TempValue.staticShopView = true;
	}
}
