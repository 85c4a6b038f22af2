/*
 * Handles the release of the shop's "buy" button for consumables, skills and packages. Each kind
 * is found by its "Curr…" tag and paid for from the CornScore balance in PlayerPrefs. A purchase
 * raises a PlayerPrefs counter named after TempValue.good_name, or after each entry of a package.
 * When the balance is too short, FunctionBtnMore opens the get-more view and sets
 * AboutKey.isMoreGoldV. Each of the three blocks runs on its own, so if several items are tagged
 * at once, all of them are charged in turn.
 */
using UnityEngine;

public class BtnBuy_shop : BtnNormalBase {
	public GameObject GetMore;
	bool isF=false;
	// Use this for initialization
	void Start () {
	BaseStart ();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate ();
	}
	
	public override void PushFunction(){
	}
	
	public override void ReleaseFunction(){
		TempValue.staticShopView =false;
		GameObject goods = GameObject.FindWithTag ("GoodsDialogue");
		goods.transform.position = new Vector3(-25.0f,-20.0f,  -270);
		
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		// Consumables have no limit on how many can be owned, so each purchase adds one to the
		// stored count.
		GameObject consumeables = GameObject.FindWithTag ("CurrConsumGood");
		if(consumeables)
		{
			BtnGoodsConsum temp = consumeables.GetComponent<BtnGoodsConsum>();
			PriceTag tempprice = temp.good_price.GetComponent<PriceTag> ();
			if(PlayerPrefs.GetInt ("CornScore",0)-tempprice.good_price>=0)
			{
				audio.PlayOneShot((int)sound_type.ui_purchasing_success);
				PlayerPrefs.SetInt(TempValue.good_name, PlayerPrefs.GetInt(TempValue.good_name, 0)+1);
				Debug.Log("================"+PlayerPrefs.GetInt(TempValue.good_name) + "===="+TempValue.good_name);
				PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt ("CornScore",0)-tempprice.good_price);
			}
			else
			{
				FunctionBtnMore();
			}
			// Unlike the skills and package blocks, this block clears the tag after the payment
			// attempt. In all three blocks the item ends up deselected whatever the outcome.
			consumeables.tag="Untagged";
		}
		
		GameObject skills = GameObject.FindWithTag ("CurrSkillsGood");
		if(skills)
		{
			skills.tag="Untagged";
			BtnGoodsSkills skillst = skills.GetComponent<BtnGoodsSkills>();
			PriceTag skillstp = skillst.good_price.GetComponent<PriceTag> ();
			if(PlayerPrefs.GetInt ("CornScore",0)-skillstp.good_price>=0)
			{
				audio.PlayOneShot((int)sound_type.ui_purchasing_success);
				PlayerPrefs.SetInt(TempValue.good_name, PlayerPrefs.GetInt(TempValue.good_name, 0)+1);
				PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt ("CornScore",0)-skillstp.good_price);
			}
			else
			{
				FunctionBtnMore();
			}
			
			// This check runs even when the payment failed. Skill counts are capped at 5, and
			// reaching the cap marks the skill as bought and hides its price tag. For example, a
			// stored 4 becomes 5 on purchase, which triggers the cap. A stored 7 would be written
			// back as 5.
			if(PlayerPrefs.GetInt(TempValue.good_name, 0) >= 5)
			{
				PlayerPrefs.SetInt(TempValue.good_name, 5);
				skillst.hasBuyed = true;
				skillstp = skillst.good_price.GetComponent<PriceTag>();
				skillstp.setHide();
			}
		}
		
		GameObject goodstpg = GameObject.FindWithTag ("CurrGoodsPackage");
		if(goodstpg)
		{
			goodstpg.tag="Untagged";
			BtnGoodsPackage btnGoodsPG = goodstpg.GetComponent<BtnGoodsPackage>();
			PriceTag btnPriceTag = btnGoodsPG.good_price.GetComponent<PriceTag>();
			if(PlayerPrefs.GetInt ("CornScore",0)-btnPriceTag.good_price>=0)
			{
				audio.PlayOneShot((int)sound_type.ui_purchasing_success);
				PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt ("CornScore",0)-btnPriceTag.good_price);
				// goodsnum is indexed in step with goodslist, so it needs at least as many
				// entries. Each named good gets its own amount added to its stored count.
				for(int i = 0; i < btnGoodsPG.goodslist.Length; i++)
				{
					PlayerPrefs.SetInt(btnGoodsPG.goodslist[i], 
						PlayerPrefs.GetInt(btnGoodsPG.goodslist[i], 0)+btnGoodsPG.goodsnum[i]);
				}
				btnGoodsPG.SetPackageState();
			}
			else
			{
				FunctionBtnMore();
			}
		}
	}
	
	/// <summary>
	/// Delegates to BtnMore_shop1 to switch to the get-more view. It also sets
	/// AboutKey.isMoreGoldV, which the forever-goods buy button does not set.
	/// </summary>
	private void FunctionBtnMore()
	{
		BtnMore_shop1 more = GetMore.GetComponent<BtnMore_shop1>();
		more.ReleaseFunction ();
		AboutKey.isMoreGoldV = true;
	}
}
