/*
 * A bundle button. Each frame, for Package_Car, SetPackageState marks the bundle bought once its
 * first listed item is owned. It then destroys the price and shows the gray mask. A tap on
 * Package_Props is refused if any listed item already has 99 or more. A bought bundle plays a
 * sound and shows PackageLimit. Otherwise the tap opens a purchase note like the other goods
 * buttons and tags the button CurrGoodsPackage.
 */
using UnityEngine;

public class BtnGoodsPackage : BtnGoodsBase {
	
	
	public GameObject goods_note;
	private GameObject dialogueView;
	private GameObject goods_camera;
	
	public GameObject note_position;
	
	public bool hasBuyed;
	
	/// <summary>
	/// These are PlayerPrefs keys whose stored counts decide ownership and the 99 limit.
	/// </summary>
	public string[] goodslist;
	public int[] goodsnum;
	
	
	public GameObject PackageLimit;
	public GameObject graymask;
	private bool isLimited;
	
	
	// Highlight button
	GameObject highLightB;
	public int indexTag;
	private bool isX;
	
	void Start () {
		// The mask is optional. It starts hidden and appears once the car bundle is owned.
		if (graymask)
		{
			graymask.renderer.enabled = false;
		}
		
		SetPackageState();
		
		dialogueView = GameObject.FindWithTag("GoodsDialogue");
		
		goods_camera = GameObject.FindWithTag("Showcase");
		
		base.BaseStart();
		
		// Highlight button
		highLightB = GameObject.Find("highLigtBtn");
	}
	
	// Update is called once per frame
	void Update () {
		SetPackageState();
		
		base.BaseUpdate();
	}

	
	public override void PushFunction()
	{

	}
	
	public override void ReleaseFunction()
	{
				
		if (good_name == "Package_Props")
		{
			// NumberLimitCheck already shows PackageLimit when it fails, so this only has to
			// return.
			NumberLimitCheck();
			if (isLimited)
			{
				return;
			}
		}	
		
		// Besides an Inspector preset, hasBuyed becomes true only through the Package_Car case
		// below.
		if (!hasBuyed)
		{

			GameObject lastNote = GameObject.FindWithTag("GoodsNote");
			if (lastNote)
			{
				Destroy(lastNote);
			}
			
			GameObject NewNote = (GameObject)Instantiate(goods_note);
			
			PriceNum newPirceNum = note_price.GetComponent<PriceNum>();
			PriceTag newPriceTag = good_price.GetComponent<PriceTag>();
			newPirceNum.number = newPriceTag.good_price;
			newPirceNum.setNumber();
			
			NewNote.transform.parent = this.note_position.transform.parent;
			
			PayNote();
			
			NewNote.transform.position = note_position.transform.position;
			dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10.0f, goods_camera.transform.position.y, goods_camera.transform.position.z - 2.3f);
			TempValue.staticShopView = true;
			
			this.tag = "CurrGoodsPackage";
			
		}
		else
		{
			Audio AwardAudio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
			AwardAudio.PlayOneShot(Sound.ABUY);
			
			CantGetThisPackage();	
		}

	}
	
	public override void PayNote()
	{
		note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
		note_equip.SetHide();
		
		PriceTag good_pt = good_price.GetComponent<PriceTag>();
		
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
	
	public void SetPackageState()
	{
		switch (good_name)
		{
			case "Package_Car":
				// Only goodslist[0] is checked, so Package_Car needs a non-empty list.
				if (PlayerPrefs.GetInt(goodslist[0],0) > 0)
				{
					hasBuyed = true;
					if (good_price)
					{
						
						Destroy(good_price);
					}
					
					
					if (graymask)
					{
						graymask.renderer.enabled = true;
					}
				}
				break;
			
			case "Package_Props":
				break;
			
			default:
				break;
		}
	}
	
	private void CantGetThisPackage()
	{
		// Places PackageLimit beside the Showcase camera and stamps enterTime for LimitTagView.
		PackageLimit.transform.position = new Vector3(this.goods_camera.transform.position.x - 10.0f,this.goods_camera.transform.position.y, this.goods_camera.transform.position.z); 
		LimitTagView limitTagView = PackageLimit.GetComponent<LimitTagView>();
		limitTagView.enterTime = Time.time;
		TempValue.staticShopView = true;
	}
	
	private void NumberLimitCheck()
	{
		isLimited = false;
		for (int i = 0; i < goodslist.Length; i++)
		{
			int count = PlayerPrefs.GetInt(goodslist[i],0);
			// For example, counts of 5 and then 99 set the limit at the second key and stop the
			// loop.
			if (count >=99)
			{
				isLimited = true;
				break;
			}
		}
		
		if (isLimited)
		{
			CantGetThisPackage();
			return;
		}
	
	}
	
}
