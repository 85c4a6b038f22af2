/*
 * Button that, on press, removes any GoodsNote object, clears TempValue.staticShopView and parks
 * the GoodsDialogue at z -270. That is the depth TouchCollider treats as the dialogue being
 * closed.
 */
using UnityEngine;

public class BtnTest1 : BtnNormalBase {
	
	// Use this for initialization
	void Start () {
		BaseStart ();
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate ();
	}

	public override void PushFunction () {
		
		GameObject note = GameObject.FindWithTag("GoodsNote");
		if(note)
		{
			Destroy(note);
		}
		TempValue.staticShopView = false;
		
		GameObject temp = GameObject.FindWithTag("GoodsDialogue");
		temp.transform.position = new Vector3(-25, -20, -270);	
		
	}
	
	public override void ReleaseFunction(){
		
		
	}
}
