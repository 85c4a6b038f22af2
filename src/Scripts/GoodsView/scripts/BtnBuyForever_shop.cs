/*
 * Handles the release of the shop's "buy" button for permanent goods. It first hides the goods
 * dialog and reads the item currently tagged "CurrForeverGood". If that item is already owned, the
 * button equips it. If its price is one of a few fixed values, the purchase goes through
 * AndroidIAP. Otherwise the price is paid from the CornScore balance in PlayerPrefs, and if the
 * balance is too small the get-more flow opens.
 */
using UnityEngine;

public class BtnBuyForever_shop : BtnNormalBase {
	public GameObject GetMore;
	bool isF=false;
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
		GameObject tempMessageBox = GameObject.FindWithTag ("ShowGoodsDialogue");
		// The dialog's z of -270 counts as hidden elsewhere, since CarShowcase and BtnCancel_shop
		// test z != -270 to tell whether it is open.
		tempMessageBox.transform.position = new Vector3(-25.0f,-50.0f,  -270);
		
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		GameObject CurrForeverGood = GameObject.FindWithTag ("CurrForeverGood");
		if(CurrForeverGood)
		{
			BtnGoodsForever temp = CurrForeverGood.GetComponent<BtnGoodsForever>();
			if(!temp.hasBuyed)
			{
				PriceTag tempprice = temp.good_price.GetComponent<PriceTag> ();		
				// Prices of exactly 1, 2, 4 or 10 go to AndroidIAP.buyGood with the price as a
				// string, and no balance is deducted here.
				if(tempprice.good_price == 1 || tempprice.good_price == 2 || tempprice.good_price == 4
					|| tempprice.good_price == 10)
				{
					GameObject main2d_camera = GameObject.FindWithTag("GoodsCamera");
					AndroidIAP iap = main2d_camera.GetComponent<AndroidIAP>();
					string temp1 = (tempprice.good_price).ToString();
					iap.buyGood(TempValue.good_name, temp1);
				}
				else
				{
					// The tag is cleared before the balance check, so the item stops being the
					// current selection whether the payment succeeds or not.
					CurrForeverGood.tag="Untagged";
					// Worked example: with a balance of 300 and a price of 250 the result is 50,
					// so the purchase goes ahead and 50 remains; with a balance of 200 the result
					// is -50, and FunctionBtnMore runs.
					if(PlayerPrefs.GetInt ("CornScore",0)-tempprice.good_price>=0)
					{
						audio.PlayOneShot((int)sound_type.ui_purchasing_success);
						PlayerPrefs.SetInt(TempValue.good_name, 1);
						temp.hasBuyed = true;
						if(temp.objectType==0)
							PlayerPrefs.SetInt("car_TotalNum",PlayerPrefs.GetInt("car_TotalNum",0)+1);
						temp.SetCurrentPlayer();
						PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt ("CornScore",0)-tempprice.good_price);
						tempprice.setHide();
					}
					else
					{
						FunctionBtnMore();
					}
				}
			}
			else
			{
				// The item is already owned, so it is only equipped again and deselected, and no
				// coins are spent.
				audio.PlayOneShot((int)sound_type.ui_equip);
				temp.SetCurrentPlayer();
				CurrForeverGood.tag="Untagged";
			}
		}
	}
	
	private void FunctionBtnMore()
	{
		BtnMore_shop1 more = GetMore.GetComponent<BtnMore_shop1>();
		more.ReleaseFunction ();
	}
}
