/*
 * Animates a button according to how far the camera is from a boss picked by tagSecene. The loop
 * plays only when the camera z is at most 13 past the boss, TempValue.blockItemCount is positive,
 * isShowAnim is set and the boss is not covered; it stops on endFrame after a counted number of
 * updates. A camera gap strictly between 13 and 15 re-arms the animation. If the boss becomes
 * covered while the loop is showing, it is cut to endFrame.
 */
using UnityEngine;

public class InterceptBtnAnim : MonoBehaviour {

	public float framesPerSecond;
	public  Texture[] frames;
	public Texture endFrame;
	GameObject boss;
	public Camera mainCamera;
	int index;
	int animCount;
	public bool isShowAnim;
	public int tagSecene;
	bool isShow;
	
	// Use this for initialization
	void Start () {

		setBoss (tagSecene);

	
	}
	
	// Update is called once per frame
	void Update () {

		// The boss is found once in Start and its position is read every frame.
		if (mainCamera.transform.position.z - boss.transform.position.z <= 13f && TempValue.blockItemCount > 0 && isShowAnim && !TempValue.bossCovered) {
			animCount ++;
			isShow = true;
			LoopFrame(frames);
			// animCount goes up once per Update, so 8 frames stop on the 40th qualifying update,
			// because 40/5 = 8.
			if(frames.Length == animCount/5){
				isShowAnim = false;
				isShow = false;
				renderer.material.mainTexture = endFrame;
			}
		}else if(!(mainCamera.transform.position.z - boss.transform.position.z > 13f && mainCamera.transform.position.z - boss.transform.position.z < 15f  )&& isShow && TempValue.bossCovered) {
			isShow = false;
			isShowAnim = true ; 
			renderer.material.mainTexture = endFrame;
		}else if(mainCamera.transform.position.z - boss.transform.position.z > 13f && mainCamera.transform.position.z - boss.transform.position.z < 15f  ){
			// Inside the band the counter and flag reset, so the full loop can play again once the
			// camera is within 13.
			animCount  = 0;
			isShowAnim = true ; 
			renderer.material.mainTexture = endFrame;

		}
	
	}

	void LoopFrame(Texture[] tempFrames)
	{
		
		int curFrames = (int)(Time.time * framesPerSecond) % tempFrames.Length;
		if (index != curFrames) {
			index = curFrames;
			renderer.material.mainTexture = tempFrames [index];
			// The dash sound plays only when the displayed index is a multiple of five, such as 0,
			// 5 or 10.
			if(index%5 == 0){
				Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
				
				audio.PlayOneShot ((int)sound_type.dash);
			}
		}
	}

	/// <summary>
	/// Maps tagSecene 0–3 to the Sun, NightFrost, GroundPig and RainCloud tags; any other value
	/// falls back to Sun.
	/// </summary>
	void setBoss(int tagSecene){
		switch (tagSecene) {
		case 0: {
			boss = GameObject.FindWithTag ("Sun");
			break;
		}
		case 1: {
			boss = GameObject.FindWithTag ("NightFrost");
			break;
		}
		case 2: {
			boss = GameObject.FindWithTag ("GroundPig");
			break;
		}
		case 3: {
			boss = GameObject.FindWithTag ("RainCloud");
			break;
		}
		default:{
			boss = GameObject.FindWithTag ("Sun");
			break;
		}
		}
	}
}
