using UnityEngine;

public class LimitTagView : MonoBehaviour {
	public float enterTime;
	// Use this for initialization
	void Start () {
		enterTime = -1;
	}
	
	// Update is called once per frame
	void Update () {
	
		// A negative enterTime means idle. 2.5 s after it is set, the tag moves back and the shop
		// view flag clears.
		if(enterTime >= 0)
		{
			if(Time.time - enterTime > 2.5f)
			{
				transform.localPosition = new Vector3(-6f, -1.5f, 0.0f);
				enterTime = -1;
				TempValue.staticShopView = false;
			}
		}
	}
}
