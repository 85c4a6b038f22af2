/*
 * Fades a white cover over the GUI camera's view. Show parents it to the GUICamera, places it 15
 * units in front and fades alpha to 1 over half a second. Hide fades alpha to 0 and, when the fade
 * ends, moves the cover below the view. Both fades ignore time scale.
 */
using UnityEngine;

public class WhiteCover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Show()
	{
		GameObject gameLogic = GameObject.FindWithTag("GUICamera");
		this.transform.parent = gameLogic.transform;
		this.transform.localPosition = new Vector3(0,0,15);
		iTween.FadeTo(this.gameObject,iTween.Hash("alpha",1,
											  "time",0.5f,
											  "ignoretimescale", true
											  )
					  );
	}
	
	public void Hide()
	{
		iTween.FadeTo(this.gameObject,iTween.Hash("alpha",0,
											  "time",0.5f,
											  "ignoretimescale", true,
											  	"oncomplete", "removeWhiteCover"
											  )
					  );
	}
	void removeWhiteCover(){
		GameObject gameLogic = GameObject.FindWithTag("GUICamera");
		this.transform.parent = gameLogic.transform;
		this.transform.localPosition = new Vector3(0,-15,10);
	}
}
