/*
 * Persists across scene loads and, every frame, sets the screen orientation to whichever landscape
 * side the device reports. Portrait, flat and unknown device orientations leave the screen
 * orientation as it is.
 */
using UnityEngine;

public class ScreenOrientationController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
		{
			if (Screen.orientation != ScreenOrientation.LandscapeLeft)
        	{
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
		}else if(Input.deviceOrientation == DeviceOrientation.LandscapeRight)
		{
			if (Screen.orientation != ScreenOrientation.LandscapeRight)
			{
                Screen.orientation = ScreenOrientation.LandscapeRight;
            }
		}
		
	}
}
