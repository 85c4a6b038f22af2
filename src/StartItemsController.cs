/*
 * Shows up to two start items, HeadStart and SkipScene, then removes itself five seconds after
 * Initialization runs. Each button is created lazily through GetBtn, given its owned count, and
 * laid out at the local origin when alone or at the BtnPSs positions when both appear.
 */
using UnityEngine;

public class StartItemsController : MonoBehaviour {
	
	public Transform[] BtnPSs;//2
	public StartItemBtnBase[] Btns;
	
	StartItemBtnBase[] showBtns;
	
	private int btnCount;
	private float enterTime;
	
	// Use this for initialization
	void Start () {
		tag = "StartItemsController";
		showBtns = new StartItemBtnBase[2];
		Initialization();
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time-enterTime>5){
			Destroy(gameObject);
		}
	}
	
	//用于指示按钮的显示
	public void Initialization(){
		int corn = PlayerPrefs.GetInt("CornScore",0);
		enterTime = Time.time;
		//prop_headstart_btn
		int value = PlayerPrefs.GetInt("props_HeadStart",0);
		// HeadStart appears when any are owned or the player has at least 2000 corn.
		if(value>0 || corn>=2000){
			SetBtnCont(0,value);
			btnCount++;
		}
		//prop_skipscene_btn
		value = PlayerPrefs.GetInt("props_SkipScene",0);
		// SkipScene additionally needs ThirdThrough set, with either some owned or at least 8000
		// corn.
		if(( value>0 && PlayerPrefs.GetInt("ThirdThrough",0)!=0) || (corn>=8000 && PlayerPrefs.GetInt("ThirdThrough",0)!=0)){
			SetBtnCont(1,value);
			btnCount++;
		}
		
		
		
		// With one button, the loop finds whichever slot is filled and centres it at the local
		// origin.
		if(btnCount==1){
			for(int i=0;i<2;i++){
				if(showBtns[i]){
					showBtns[i].transform.localPosition = Vector3.zero;
					break;
				}
			}
		}else if(btnCount==2){
			for(int i=0;i<2;i++){
				showBtns[i].transform.localPosition = BtnPSs[i].localPosition;
			}
		}
	}
	
	//获取按钮
	public StartItemBtnBase GetBtn(int itemBtn_type){
		// Each type is instantiated once, parented here and cached in showBtns for later calls.
		if(showBtns[itemBtn_type]==null){
			showBtns[itemBtn_type] = (StartItemBtnBase)Instantiate(Btns[itemBtn_type]);
			showBtns[itemBtn_type].transform.parent = transform;
		}
		return showBtns[itemBtn_type];
	}
	
	public void SetBtnCont(int itemBtn_type,int count){
		StartItemBtnBase btn = GetBtn(itemBtn_type);
		btn.SetCount(count);
	}
}
