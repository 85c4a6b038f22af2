/*
 * Shows and animates the car's headlight only on lands of type 1, and only while charges remain or
 * the lightningrod feature is active. Update runs HeadlightAnima first, which may refill the
 * charge count from a stored prop. It then turns the light on or off and spawns or destroys a
 * single HeadLightDis object, keeping the renderer in MyValues.carRenderers only while that object
 * exists. setHeadlightsUsed toggles visibility and moves the child collider between layers 27 and
 * 31.
 */
using UnityEngine;

public class Headlight : MonoBehaviour {
	public Texture[] headlights;
	public Texture[] headlights_broken;
	public float framesPerSecond = 10.0f;
	private int index;

	public GameObject dis_HeadLight;
	private float brokenTime;

	private GameObject propertyObj;

	// Use this for initialization
	void Start () {
		renderer.enabled = false;
		Collider aCollider_wheels=gameObject.GetComponentInChildren<Collider>();
		aCollider_wheels.gameObject.layer = 31;

		propertyObj=GameObject.FindWithTag ("PropertyAppend");
		
	}

	// Update is called once per frame
	void Update () {

		if (TempValue.curLandsType == 1) {
			HeadlightAnima ();
			// Read after HeadlightAnima, so a refill made this frame turns the light on at once.
			int HeadlightNum = PlayerPrefs.GetInt ("HeadlightNum", 0);
			if(propertyObj){
				PropertyAppend property=propertyObj.GetComponent<PropertyAppend>();
				if(property.append_feature==CarFeatures.feature_lightningrod)
				{
					GameObject objHeadLightDis=GameObject.FindWithTag("HeadLightDis");
					if(!objHeadLightDis)
					{
						setHeadlightsUsed(true);
						MyValues.carRenderers.Add(renderer);
						Instantiate(dis_HeadLight);
						
					}
					// With lightningrod the charge count is ignored and the light stays on.
					return;}
			}
			
			if (HeadlightNum > 0) {
				GameObject objHeadLightDis=GameObject.FindWithTag("HeadLightDis");
				if(!objHeadLightDis)
				{
					setHeadlightsUsed(true);
					MyValues.carRenderers.Add(renderer);
					Instantiate(dis_HeadLight);
				}	
			} else {
				setHeadlightsUsed(false);
				GameObject objHeadLightDis=GameObject.FindWithTag("HeadLightDis");
				if(objHeadLightDis)
				{
					MyValues.carRenderers.Remove(renderer);
					Destroy(objHeadLightDis);
				}
			}
		} else {
			setHeadlightsUsed(false);
			GameObject objHeadLightDis=GameObject.FindWithTag("HeadLightDis");
			if(objHeadLightDis)
			{
				MyValues.carRenderers.Remove(renderer);
				Destroy(objHeadLightDis);
			}
		}
	}

	private void loopLightFrame(Texture[] frame) {
		// The frame comes from the clock, not a counter: at 10 fps and Time.time 2.37, 23 % 4
		// frames gives 3. The texture is written only when that number changes.
		int index10 = (int)(Time.time * framesPerSecond) % frame.Length;
		if (index != index10) {
			index = index10;
			renderer.material.mainTexture=frame[index];
		}
	}
			
	public void setHeadlightsUsed(bool isUsed)
	{
		if (isUsed) {
						renderer.enabled = isUsed;
						Collider aCollider = gameObject.GetComponentInChildren<Collider> ();
						aCollider.gameObject.layer = 27;
				} else {
						renderer.enabled = isUsed;
						Collider aCollider = gameObject.GetComponentInChildren<Collider> ();
						aCollider.gameObject.layer = 31;
				}
	}

	private void HeadlightAnima(){
		if(GameObject.FindWithTag ("PropertyAppend")) {
			PropertyAppend property = GameObject.FindWithTag ("PropertyAppend").
				GetComponent<PropertyAppend> ();
			if (property.append_feature == CarFeatures.feature_lightningrod) {
				return;
			}
		}

		int num = PlayerPrefs.GetInt("HeadlightNum" , 0);
		
		if (num == 0) {
			
						// brokenTime is refreshed on every frame spent at 1 to 5 charges, so this
						// waits 1.5 s after the count leaves that range and then spends one
						// props_HeadLight to set 20 charges. If the count never passed through 1
						// to 5, brokenTime is still 0 and the wait counts from the start of play.
						if (Time.time - brokenTime >= 1.5f) {
								int numProp = PlayerPrefs.GetInt ("props_HeadLight", 0);
								if (numProp > 0) {
										PlayerPrefs.SetInt ("HeadlightNum", 20);
										PlayerPrefs.SetInt ("props_HeadLight", PlayerPrefs.GetInt ("props_HeadLight", 1) - 1);
								}
						}
				}
		else if (num <= 5 && num > 0) {
			loopLightFrame(headlights_broken);
			brokenTime = Time.time;
		} 
		else if (num > 5) {
			loopLightFrame(headlights);
		}
	}

}
