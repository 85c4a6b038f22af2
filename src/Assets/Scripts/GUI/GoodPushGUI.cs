/*
 * Picks one shop item to offer after a game and lays it out. Start chooses the push layout after
 * more than six saved plays and the gift layout otherwise. ResetGUI may instead show the new-scene
 * panel on a coin flip and return early. SelectGoodToPush picks a prop or an equipment item, fills
 * push_name, push_price and targetGoodTags, and saves the pick in TempValue, so returning to the
 * scene rebuilds the same offer. SetTypeGUIShow moves the chosen item's tag into the layout's
 * slots, and SetOverData clears the saved pick.
 */
using UnityEngine;

public class GoodPushGUI : MonoBehaviour {
	
	public string[]  goods_name;
	public int[]   goods_price;
	
	public string[]   equipgoods_name;
	public int[]    equipgoods_price;
	
	public int[] current_equips;
	/// <summary>
	/// -1 for props; for equipment, 0, 1 or 2 depending on the equipment index range.
	/// </summary>
	public int current_type;
	
	public GameObject GUI_gift;
	public GameObject GUI_push;
	public GameObject GUI_newscene;
	
	public string push_name;
	public int push_price;
	public int push_equip;

	public GameObject[] gift_type;
	public GameObject[] push_type;

	public GameObject[] good_equip;
	public GameObject[] good_props;
	
	/// <summary>
	/// The chosen item's tag object. SelectGoodToPush sets it and SetTypeGUIShow reads it, so the
	/// selection must come first.
	/// </summary>
	private GameObject targetGoodTags;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1.0f;
		if(PlayerPrefs.GetInt("PlayGame_Num",0)>6)
		{
			//GiftStore
			Debug.Log("PlayGame_Num: >6"+PlayerPrefs.GetInt("PlayGame_Num",0));
			ResetGUI(false);
		}else{
			//PushStore
			Debug.Log(".........PlayGame_Num: <=6"+PlayerPrefs.GetInt("PlayGame_Num",0));
			ResetGUI(true);
		}
		ShowGUI();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void HideGUI()
	{
		this.transform.localPosition = new Vector3(7,-20,0);
	}
	
	void ShowGUI()
	{
		this.transform.localPosition = new Vector3(7,0,0);
	}
	
	void ResetGUI(bool type)
	{
		// Random.Range with int bounds excludes the upper bound, so this is 0 or 1: a 50% chance
		// of showing only the new-scene panel and skipping the item offer.
		if(PlayerPrefs.GetInt("NightSceneClock",0)>0&&PlayerPrefs.GetInt("NewSceneClock",0)!=521)
		{
			if(Random.Range(0,2)==0)
			{
				GUI_newscene.SetActive(true);
				return;
			}
		}
		
		if(type)
		{
			GUI_gift.SetActive(true);
			GUI_push.SetActive(false);
			
			SelectGoodToPush(-2);
		}else{
			GUI_gift.SetActive(false);
			GUI_push.SetActive(true);
			
			SelectGoodToPush(0);
		}
		
		SetTypeGUIShow(type);
	}
	
	void SelectGoodToPush(int type)
	{
		// The exclusive upper bound is the prop count plus type. With type 0 the last index can be
		// drawn and routes to equipment; with -2 the last two indices are excluded, so the gift
		// layout never offers equipment. Example with 6 prices: type 0 gives 0..5, type -2 gives
		// 0..3.
		int Temp=Random.Range(0,goods_price.Length+type);//去除小车
		
		// On a return to this scene the random draw is discarded and the saved pick is rebuilt:
		// pushGoodsType -1 reads the prop lists, and any other value reads the equipment lists.
		if(TempValue.isComeBackGameOverScene)
		{
			if(TempValue.pushGoodsType==-1)
			{
				Temp=TempValue.pushGoodsNum;
				push_name=goods_name[Temp];
				push_price=goods_price[Temp];
				targetGoodTags=good_props[Temp];
				good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().useGradient=false;
				// Color takes 0–1 components, so the 0–255 values are divided by 255.
				good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().color=new Color(64,35,131,255)/255.0f;
				good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().Commit();
				current_type = TempValue.pushGoodsType;
			}else{
				Temp=TempValue.pushGoodsNum;
				push_name=equipgoods_name[Temp];
				push_price=equipgoods_price[Temp];
				targetGoodTags=good_equip[Temp];
				good_equip[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().useGradient=false;
				good_equip[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().color=new Color(64,35,131,255)/255.0f;
				good_equip[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().Commit();
				push_equip=current_equips[Temp];
				current_type = TempValue.pushGoodsType;
			}
			Debug.Log("push_name:..."+push_name+".....push_price..."+push_price);
			return;
		}
		
		if(Temp==goods_price.Length-1)//选中了小车装备
		{
			Temp=Random.Range(0,equipgoods_price.Length);
			
			// An owned equipment item (saved count of at least 1 under its name) is not retried;
			// the offer falls back to a random prop, excluding the last index that stands for
			// equipment.
			if(PlayerPrefs.GetInt(equipgoods_name[Temp],0)>=1)//if has this equip
			{
				Temp=Random.Range(0,goods_price.Length-1);
				push_name=goods_name[Temp];
				push_price=goods_price[Temp];
				targetGoodTags=good_props[Temp];
				good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().useGradient=false;
				good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().color=new Color(64,35,131,255)/255.0f;
				good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().Commit();
				current_type=-1;
				
				//SetData
				SetComeBackGameOverSceneData(Temp);
			}else{
				push_name=equipgoods_name[Temp];
				push_price=equipgoods_price[Temp];
				targetGoodTags=good_equip[Temp];
				good_equip[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().useGradient=false;
				good_equip[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().color=new Color(64,35,131,255)/255.0f;
				good_equip[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().Commit();
				push_equip=current_equips[Temp];
				// Equipment indices 0–9 give type 0, 10–14 give type 2, and anything higher gives
				// type 1.
				if(Temp<=9)
					current_type=0;
				else if(Temp>=10&&Temp<=14)
					current_type=2;
				else
					current_type=1;
				//Set Data
				SetComeBackGameOverSceneData(Temp);
			}
		}else{//选中了道具
			push_name=goods_name[Temp];
			push_price=goods_price[Temp];
			targetGoodTags=good_props[Temp];
			good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().useGradient=false;
			good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().color=new Color(64,35,131,255)/255.0f;
			good_props[Temp].transform.FindChild("discription").GetComponent<tk2dTextMesh>().Commit();
			current_type=-1;
			//Set Data
			SetComeBackGameOverSceneData(Temp);
		}
		Debug.Log("push_name:..."+push_name+".....push_price..."+push_price);
	}
	
	void SetTypeGUIShow(bool type)
	{
		if(type)
		{
			// The gift layout places the tag and its description on slots 0 and 1 and reparents
			// them so they move with the layout; the push layout does the same and also fills in
			// the price texts.
			targetGoodTags.transform.position=gift_type[0].transform.position;
			targetGoodTags.transform.FindChild("discription").transform.position=gift_type[1].transform.position;
			
			targetGoodTags.transform.parent=gift_type[0].transform.parent;
			targetGoodTags.transform.FindChild("discription").transform.parent=gift_type[1].transform.parent;
		}else{
			targetGoodTags.transform.position=push_type[0].transform.position;
			targetGoodTags.transform.FindChild("discription").transform.position=push_type[1].transform.position;
			
			targetGoodTags.transform.parent=push_type[0].transform.parent;
			targetGoodTags.transform.FindChild("discription").transform.parent=push_type[1].transform.parent;
			
			// push_type[3] shows the full price in black and push_type[2] shows push_price * 0.7,
			// e.g. 140 for a price of 200.
			push_type[3].GetComponent<tk2dTextMesh>().text=push_price.ToString();
			push_type[3].GetComponent<tk2dTextMesh>().useGradient=false;
			push_type[3].GetComponent<tk2dTextMesh>().color=Color.black;
			push_type[2].GetComponent<tk2dTextMesh>().text=(push_price*0.7f).ToString();
			push_type[3].GetComponent<tk2dTextMesh>().Commit();
			push_type[2].GetComponent<tk2dTextMesh>().Commit();
		}
	}
	
	/// <summary>
	/// Saves the pick for the next Start in this scene. It reads current_type, so callers set that
	/// first.
	/// </summary>
	private void SetComeBackGameOverSceneData(int Temp)
	{
		TempValue.isComeBackGameOverScene=true;
		TempValue.pushGoodsType=current_type;
		TempValue.pushGoodsNum=Temp;
	}
	//gameover调用
	public void SetOverData()
	{
		// Clearing isComeBackGameOverScene makes the next SelectGoodToPush draw a fresh item.
		TempValue.isComeBackGameOverScene=false;
		TempValue.pushGoodsType=1024;
		TempValue.pushGoodsNum=0;
	}
}
