/*
 * A coin-pack button. If the device has no network it asks IAPViewController to show its
 * connection-failed tag. Otherwise it maps indexTag to a product name and a price string and
 * passes them to the AndroidIAP component on the GoodsCamera object.
 */
using UnityEngine;

using System.Runtime.InteropServices;

public class BtnGoodsIAP : BtnGoodsBase {

	public int CornsNum;
	
	// Highlight button
	GameObject highLightB;
	public int indexTag;
	private bool isX;
	
	
	[DllImport ("__Internal")]
	private static extern void _buyCorns(int CornsNum);
	
	// Use this for initialization
	void Start () {
		
		base.BaseStart();
		
		// Highlight button
		highLightB = GameObject.Find("highLigtBtn");
	}
	
	// Update is called once per frame
	void Update () {
		
		base.BaseUpdate();
	}
	
	public override void PushFunction()
	{
	}
	
	public override void ReleaseFunction()
	{
		
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			
			GameObject IAPView = GameObject.FindWithTag("IAPView");
			IAPViewController iapController = IAPView.GetComponent<IAPViewController>();
			
			iapController.ShowConnectionFailedTag();
		}
		else
		{
			
			GameObject GoodsCamera = GameObject.FindWithTag("GoodsCamera");
			AndroidIAP iap = GoodsCamera.GetComponent<AndroidIAP>();
			
			BtnGoodsIAP goods = gameObject.GetComponent<BtnGoodsIAP>();
			
			int tmp = goods.indexTag;
			
			string good_name = string.Empty;
			string goodPrice = string.Empty;
			
			// For example, indexTag 62 gives "Gold03" with "10". Values outside 60..64 leave both
			// strings empty.
			switch(tmp)
			{
				case 60:
					good_name = "Gold01";
					goodPrice = "2";
					break;
				
				case 61:
					good_name = "Gold02";
					goodPrice = "5";
					break;
				
				case 62:
					good_name = "Gold03";
					goodPrice = "10";
					break;
				
				case 63:
					good_name = "Gold04";
					goodPrice = "20";
					break;
				
				case 64:
					good_name = "Gold05";
					goodPrice = "30";
					break;
				
				default:
					break;
				
			}
			
			// An empty name means indexTag matched no case, so no purchase is started.
			if (good_name != string.Empty)
			{
				iap.buyGood(good_name, goodPrice);
			}
		}
	}
}
