/*
 * Places a moon cover at the MoonPosition anchor, plays its frames once and sets the NightFrost
 * covered state for 10 seconds. BtnMoon.Num_coverCloud counts active covers, and the frost is
 * uncovered only when that count drops to zero.
 */
using UnityEngine;

public class CoverMoon : MonoBehaviour 
{

	public Texture[] MoonAnim;
	float creatTime;
	float dTime;
	int index;

	void Start () {
		Audio tempAudio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		tempAudio.PlayOneShot((int)sound_type.moon_use);

		// The camera parent is replaced on the next line; the final parent is the MoonPosition
		// object.
		transform.parent = Camera.mainCamera.transform;
		GameObject GO_Moon = GameObject.FindWithTag("MoonPosition");
		transform.parent = GO_Moon.transform;
		transform.position = GO_Moon.transform.position;
		creatTime = Time.time;
		loopframeBegin();
		Covered_Sun(true);
	}
	
	// Update is called once per frame
	void Update () {
		if (TempValue.willOver)
		{
			Destroy(gameObject);
			return;
		}
		LoopFrame(MoonAnim);
		if (Time.time - creatTime >= 10.0f)
		{
			Destroy();
		}
	}
	
	public void loopframeBegin()
	{
		index = 0;
		dTime = 0;
	}
	
	
	public void LoopFrame(Texture[] frames)
	{
		float framesPerSecond = 12.0f;
		dTime += Time.deltaTime; 
		
		if (dTime >= 1.0f/ framesPerSecond) 
		{
			dTime -= 1.0f/ framesPerSecond;
			
			renderer.material.mainTexture = frames[index]; 
			
			// After the last frame, the renderer is turned off and index wraps, so the animation
			// shows only once while the timer keeps running.
			if(++index >= frames.Length)
			{
				renderer.enabled = false;
				index = 0;
			}
		}
	}

	public void loopframe(Texture[] frames)
	{		
		// Time-based variant: the frame comes from Time.time at 8 fps, e.g. 1.5 s over 4 frames
		// gives 12 % 4 = 0.
		int temIndex = (int)(Time.time * 8.0f) % frames.Length;
		
		if (index != temIndex)
		{
			index = temIndex;
			renderer.material.mainTexture = frames[index];
		}
	}

	void Destroy()
	{
		// Turns the renderer of MoonPosition's parent back on before removal.
		transform.parent.parent.renderer.enabled = true;
		
		GameObject GO_CloudBtn = GameObject.FindWithTag("BtnMoon");
		BtnMoon tempBtnCloud = GO_CloudBtn.GetComponent<BtnMoon>();
		tempBtnCloud.Num_coverCloud --;
		Covered_Sun(false);
		Destroy(gameObject);
	}
	
	void Covered_Sun(bool isCovered)
	{
		GameObject GO_MoonBtn = GameObject.FindWithTag("BtnMoon");
		BtnMoon tempBtnMoon = GO_MoonBtn.GetComponent<BtnMoon>();
		// Covering always applies and also restarts the 10 second timer; uncovering happens only
		// once no other moon cover remains.
		if (tempBtnMoon.Num_coverCloud == 0 || isCovered)
		{
			GameObject GO_NightFrost = GameObject.FindWithTag("NightFrost");
			NightFrost tempNightFrost = GO_NightFrost.GetComponent<NightFrost>();
			tempNightFrost.state_set_CloudCovered(isCovered);
			creatTime = Time.time;
		}
	}
	public void Move()
	{
		float runTime = 0.4f;
		float scaleTimes = 0.35f;
		// Shrinks x and z to 35% over 0.36 s.
		iTween.ScaleTo(gameObject, iTween.Hash("time",runTime * 0.9f,
		                                       "x",gameObject.transform.localScale.x * scaleTimes,"z",gameObject.transform.localScale.z * scaleTimes,
		                                       "EaseType","linear"));
	}
}
