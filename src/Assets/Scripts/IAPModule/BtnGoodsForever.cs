/*
 * A button for one-time items. The item counts as owned when hasBuyed is preset or when the
 * PlayerPrefs value of good_name is above zero. Owning it destroys the price object. Each frame
 * GetCurrentPlayer reads the saved selection for objectType and shows CurrentObjectTag when that
 * selection equals objectDemo. On a tap, PayNote shows the purchase controls or, once owned, the
 * equip controls.
 */
using UnityEngine;

public class BtnGoodsForever : BtnGoodsBase {
	
	
	public GameObject goods_note;
	private GameObject dialogueView;
	private GameObject goods_camera;
	
	public GameObject note_position;
	
	/// <summary>
	/// Start and Update only ever set this to true, never back to false.
	/// </summary>
	public bool hasBuyed;
	public int objectType;
	public int objectDemo;
	
	public GameObject CurrentObjectTag;
	
	/// <summary>
	/// The default branch leaves this unchanged, so an unknown objectType compares objectDemo
	/// against the last value read.
	/// </summary>
	private int tempTag;
	
	private bool hasQuiped;
	
	private GameObject btnPurchase;
	private GameObject btnEquip;
	
	private GameObject rmb;
	
	// Highlight button
	GameObject highLightB;
	public int indexTag;
	private bool isX;
	
	
	// Use this for initialization
	void Start () {
		
		if (hasBuyed)
		{
			
			Destroy(good_price);
		}
		
		if (PlayerPrefs.GetInt(good_name,0)>0)
		{
			hasBuyed = true;
			
			Destroy(good_price);
		}
		
		
		dialogueView = GameObject.FindWithTag("ShowGoodsDialogue");
		
		goods_camera = GameObject.FindWithTag("Showcase");
		
		btnPurchase = GameObject.FindWithTag("PurchaseBtn");
		
		btnEquip = GameObject.FindWithTag("EquipBtn");
		
		base.BaseStart();
		
		// An object named RMB must exist in the scene. It starts hidden and PayNote shows it for
		// certain prices.
		rmb = GameObject.Find("RMB");
		rmb.renderer.enabled = false;
		
		// Highlight button
		highLightB = GameObject.Find("highLigtBtn");
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt(good_name,0)>0)
		{
			hasBuyed = true;
			// A destroyed Unity object compares false, so Destroy is not repeated on later frames.
			if (good_price)
			{
				Destroy(good_price);
			}
		}
		
		GetCurrentPlayer();
		
		base.BaseUpdate();
	}

	
	public override void PushFunction()
	{
		
		
	}
	
	public override void ReleaseFunction()
	{
		GameObject lastNote = GameObject.FindWithTag("GoodsNote");
		if (lastNote)
		{
			Destroy(lastNote);
		}
			
		
		GameObject NewNote = (GameObject)Instantiate(goods_note);
			
		NewNote.transform.parent = this.note_position.transform.parent;
		
		// This call sets visibility from the current state. For unowned items PayNote runs again
		// after the price is copied to note_price.
		PayNote();
		
		NewNote.transform.position = note_position.transform.position;
		dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10.0f, goods_camera.transform.position.y, goods_camera.transform.position.z);
		TempValue.staticShopView = true;
		
		TempValue.good_name = good_name;
			
		this.tag = "CurrForeverGood";
		
		// good_price has been destroyed once the item is owned, so it is read only on this branch.
		if (!hasBuyed)
		{
			
			PriceNum newPirceNum = note_price.GetComponent<PriceNum>();
			PriceTag newPriceTag = good_price.GetComponent<PriceTag>();
			newPirceNum.number = newPriceTag.good_price;
			newPirceNum.setNumber();
			
			PayNote();
			
		}
		else
		{
		}
	}
	
	public override void PayNote()
	{
		note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
		if (!hasBuyed)
		{
			note_equip.SetHide();
			PriceTag good_pt = good_price.GetComponent<PriceTag>();
			
			rmb.renderer.enabled = false;
			
			// Exactly these four prices show the RMB object and hide both the pay and more notes.
			if (good_pt.good_price == 1 || good_pt.good_price == 2 || 
				good_pt.good_price == 4 || good_pt.good_price == 10)
			{
				note_pay.renderer.enabled = false;
				note_more.renderer.enabled = false;
				
				rmb.renderer.enabled = true;
			}
			else if (  PlayerPrefs.GetInt("CornScore", 0) - good_pt.good_price >= 0)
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
			
			// Disabling the collider as well as the renderer keeps the hidden button from
			// receiving taps.
			btnPurchase.renderer.enabled = true;
			btnPurchase.collider.enabled = true;
			
			btnEquip.renderer.enabled = false;
			btnEquip.collider.enabled = false;
		}
		else
		{
			btnPurchase.renderer.enabled = false;
			btnPurchase.collider.enabled = false;
			
			btnEquip.renderer.enabled = true;
			btnEquip.collider.enabled = true;
			
			note_equip.SetShow();
			note_pay.renderer.enabled = false;
			PriceNum note_pt = note_price.GetComponent<PriceNum>();
			note_pt.setHide(false);
			note_more.renderer.enabled = false;
			
			rmb.renderer.enabled = false;
		}
	}
	
	public void SetCurrentPlayer()
	{
		// objectType 0, 1 and 2 select the saved key, and any other value writes nothing.
		switch (objectType)
		{
			case 0:
				PlayerPrefs.SetInt("CurrentCar",objectDemo);
				break;
				
			case 1:
				PlayerPrefs.SetInt("CurrentCharacter",objectDemo);
				break;
			
			case 2:
				PlayerPrefs.SetInt("CurrentWheels",objectDemo);
				break;
			
			default:
				break;
		}
	}
	
	public void GetCurrentPlayer()
	{
		switch (objectType)
		{
			case 0:
				tempTag = PlayerPrefs.GetInt("CurrentCar",0);
				break;
				
			case 1:
				tempTag = PlayerPrefs.GetInt("CurrentCharacter",0);
				break;
			
			case 2:
				tempTag = PlayerPrefs.GetInt("CurrentWheels",0);
				break;
			
			default:
				break;
		}
		
		// For example, with objectType 1, CurrentCharacter 3 and objectDemo 3, the tag shows.
		// Since the default is 0, the item with objectDemo 0 is marked when no selection is saved.
		if (tempTag == objectDemo)
		{
			CurrentObjectTag.renderer.enabled = true;
			
			hasQuiped = true;
		}
		else
		{
			CurrentObjectTag.renderer.enabled = false;
			
			hasQuiped = false;
		}
		
	}
}
