/*
 * Closes the shop dialogs without buying anything. It plays a click, moves both goods dialogs back
 * to their hidden z of -270 and clears the four "Curr…" selection tags. The category buttons and
 * BtnMore_shop1 also call this method, so that any open dialog and selection are reset whenever
 * the view changes.
 */
using UnityEngine;

public class BtnCancel_shop : BtnNormalBase {
	bool isF=false,isT=false;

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
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		audio.PlayOneShot((int)sound_type.ui_menu_button_01);
		TempValue.staticShopView =false;
		GameObject goods = GameObject.FindWithTag ("GoodsDialogue");
		if(goods)
		{
			// Each dialog moves only if it is not already at the hidden depth, and each has its
			// own y. A dialog that is missing from the scene is skipped.
			if(goods.transform.position.z != -270)
				goods.transform.position = new Vector3(-25.0f,-20.0f,  -270);
		}
		GameObject goodsf = GameObject.FindWithTag ("ShowGoodsDialogue");
		if(goodsf)
		{
			if(goodsf.transform.position.z != -270)
				goodsf.transform.position = new Vector3(-25.0f,-50.0f,  -270);
		}
		
		// Clearing the tags ends the selection. CarShowcase then sees no "CurrForeverGood" and
		// destroys its preview.
		GameObject CurrForeverGood = GameObject.FindWithTag("CurrForeverGood");
		if(CurrForeverGood)
		{
			CurrForeverGood.tag="Untagged";
		}
		
		GameObject consumeables = GameObject.FindWithTag ("CurrConsumGood");
		if(consumeables)
		{
			consumeables.tag="Untagged";
		}
		
		GameObject skills = GameObject.FindWithTag ("CurrSkillsGood");
		if(skills)
		{
			skills.tag="Untagged";
		}
		
		GameObject goodstpg = GameObject.FindWithTag ("CurrGoodsPackage");
		if(goodstpg)
		{
			goodstpg.tag="Untagged";
		}
	}
}
