/*
 * Shows a purchase-success tip for three seconds. ShowSuccessTips records the start time and
 * enables the tip's renderers and the background button's collider. Update then turns them off and
 * moves the grandparent panel off-screen.
 */
using UnityEngine;

public class GoodPushBuySuccess : MonoBehaviour {

	public GameObject Btn_background;
	public GameObject BuySuccess;

	private float startTime;
	// Use this for initialization
	void Start () {
		// A negative startTime means no tip is running, so Update does nothing.
		startTime = -1;
	}
	
	// Update is called once per frame
	void Update () {
		if(startTime>=0)
		{
			if(Time.time-startTime>3)
			{
				this.renderer.enabled=false;
				BuySuccess.renderer.enabled=false;
				Btn_background.collider.enabled=false;
				startTime=-1;
				
				this.transform.parent.transform.parent.transform.localPosition=new Vector3(7,-20,0);
			}
		}
	}
	public void ShowSuccessTips()
	{
		startTime=Time.time;
		this.renderer.enabled=true;
		BuySuccess.renderer.enabled=true;
		Btn_background.collider.enabled=true;
	}
}
