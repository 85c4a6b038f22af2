/*
 * Bridges in-app purchases to Android. buyGood calls a method on the current Unity activity with
 * the item name and price. PurchaseGoldResult takes back a "name*status" string. Status "1" adds
 * gold packs to the CornScore preference; any other item sets a preference flag under its own name
 * and marks the tagged forever-good button as bought. Statuses "0" and "-1" are only logged.
 */
using UnityEngine;
using System.Collections.Generic;


public class AndroidIAP : MonoBehaviour {
	
	static Dictionary<string,int> ai  ;
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void buyGood(string name,string price )
	{
		Debug.Log("====================BUY OK  "+name + price);
		
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer" )){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("gotoAilpayActivity","aa",name,"bb",price);
			}
		}

	}
	
	public void PurchaseGoldResult(string result)
	{
		Debug.Log("fanhui  ++"+ result);
		
		
		string flag="*";
		// A limit of 2 keeps any later '*' inside the status part. The string must contain at
		// least one '*', because sArray[1] is read without a check.
		string[] sArray = result.Split (flag.ToCharArray (),2); 
		Debug.Log("fuck  fuck == "+sArray[1] +"aaaaa=="+sArray[0]);



		
		
		string itemName=string.Empty;
		
		itemName=sArray[0];
		int count=0;
		
		Debug.Log("number ======== "+count +"====="+itemName);
		
		if(sArray[1]=="1")
		{
			if(itemName == "Gold01" || itemName == "Gold02" || itemName == "Gold03"
				|| itemName == "Gold04" || itemName == "Gold05")
			{
				switch(sArray[0])
				{
				case "Gold01":count=30000;
					break;
				case "Gold02":count=80000;
					break;
				case "Gold03":count=1650000;
					break;
				case "Gold04":count=350000;
					break;
				case "Gold05":count=550000;
					break;
				default:break;
				}
				
				Debug.Log("number ======== "+count +"====="+itemName);
				PlayerPrefs.SetInt("CornScore",PlayerPrefs.GetInt("CornScore",0)+count);
			}else
			{
				//全角记录标签
				PlayerPrefs.SetInt(itemName,1);
				//j将三次购买情况记录在菜单上
				GameObject obj = GameObject.FindWithTag("CurrForeverGood");
				if(obj)
				{
					// Untagging means a later result's FindWithTag cannot pick this same button
					// again.
					obj.tag ="Untagged";
					BtnGoodsForever bh = obj.GetComponent<BtnGoodsForever>();
					bh.hasBuyed=true;
				}
			}
		}

		
		else if(sArray[1]=="0")
		{
			Debug.Log("cancel");
		}else if(sArray[1]=="-1")
		{
			Debug.Log("fail");
		}
	}
}
