/*
 * Animates the new-high-score tag. Start snaps it to the object tagged HighScore and tweens it in
 * from 15 units lower and 3 units further back. When the move ends it punches its scale, and the
 * punch's start callback shakes the GUICamera vertically. Every tween ignores time scale, so the
 * animation plays while the game is paused.
 */
using UnityEngine;

public class HighScoreTagAnim : MonoBehaviour {

	private GameObject HighScoreTagPS;
	// Use this for initialization
	void Start () {
		HighScoreTagPS = GameObject.FindWithTag("HighScore");
		this.transform.position = HighScoreTagPS.transform.position;
		
		
		// MoveFrom starts at the given point and animates back to the current position.
		iTween.MoveFrom(this.gameObject,
							iTween.Hash("x", this.transform.position.x,
										"y", (this.transform.position.y-15),
										"z", (this.transform.position.z+3),
										"time", 0.6f,
										"ignoretimescale", true,
										"easeType", "easeInCubic",
										"oncomplete", "PunchScale")
							);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void PunchScale()
	{
		iTween.PunchScale(this.gameObject,
							iTween.Hash("x", 0.1f,
										"y", 0.0f,
										"z", 0.1f,
										"time", 0.2f,
										"ignoretimescale", true,
										"onstart", "SwapCamera")
							);
	}
	
	void SwapCamera()
	{
		GameObject camera = GameObject.FindWithTag("GUICamera");
		iTween.PunchPosition(
			camera.gameObject,
			iTween.Hash("x",0,
						"y",1.0f,
						"z",0,
						"time",0.2f,
						"ignoretimescale",true)
		);
	}
}
