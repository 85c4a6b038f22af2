/*
 * A skill upgrade button whose level is the PlayerPrefs value of good_name. While the level is
 * below 5, Update reprices the button from skillsPrice. A level of 5 or more at Start marks the
 * skill bought and destroys the price. A tap on an unbought skill opens a purchase note, picks pay
 * or more from CornScore and tags the button CurrSkillsGood.
 */
using UnityEngine;

public class BtnGoodsSkills : BtnGoodsBase {
	
	public GameObject goods_note;
	private GameObject dialogueView;
	private GameObject goods_camera;
	
	public GameObject note_position;
	
	public bool hasBuyed;
	
	/// <summary>
	/// Indexed by the current level 0..4, so it needs at least five entries. At level 2 the price
	/// is skillsPrice[2].
	/// </summary>
	public int[] skillsPrice;
	
	// Highlight button
	GameObject highLightB;
	public int indexTag;
	private bool isX;
	
	// Use this for initialization
	void Start () {
		
		// This is checked only in Start, and Update never sets hasBuyed.
		if (PlayerPrefs.GetInt(good_name,0) >= 5)
		{
			
			hasBuyed = true;
			
			Destroy(good_price);
		}
		
		dialogueView = GameObject.FindWithTag("GoodsDialogue");
		
		goods_camera = GameObject.FindWithTag("Showcase");
		
		base.BaseStart();
		
		// Highlight button
		highLightB = GameObject.Find("highLigtBtn");
	}
	
	// Update is called once per frame
	void Update () {
		// At level 5 or more the price is not touched, which avoids reading a good_price destroyed
		// in Start.
		if (PlayerPrefs.GetInt(good_name,0) < 5)
		{
			PriceTag good_pt = good_price.GetComponent<PriceTag>();
			good_pt.good_price = skillsPrice[PlayerPrefs.GetInt(good_name,0)];
			
			
			PriceNum good_pricenum= good_price.GetComponentInChildren<PriceNum>();
			good_pricenum.number = skillsPrice[PlayerPrefs.GetInt(good_name,0)];
			good_pricenum.setNumber();
		}
		
		base.BaseUpdate();
	}

	
	public override void PushFunction()
	{
		
	}
	
	public override void ReleaseFunction()
	{
		
		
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
		// The price is copied to the note before PayNote so that the unhidden note_price shows the
		// current level's cost.
		newPirceNum.number = newPriceTag.good_price;
		newPirceNum.setNumber();
			
		NewNote.transform.parent = this.note_position.transform.parent;
		
		PayNote();

			
		NewNote.transform.position = note_position.transform.position;
		dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10.0f, goods_camera.transform.position.y, goods_camera.transform.position.z - 2.3f);
		TempValue.staticShopView = true;
			
		TempValue.good_name = good_name;
		
		this.tag = "CurrSkillsGood";
			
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
}
