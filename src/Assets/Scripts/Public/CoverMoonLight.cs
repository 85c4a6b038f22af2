/*
 * Plays the moonlight frames once at 12 frames per second from Start and then hides its renderer;
 * Move and the time-based loopframe are further public entry points.
 */
using UnityEngine;

public class CoverMoonLight : MonoBehaviour {


	public Texture[] MoonLightAnim;
	float creatTime;
	float dTime;
	int index;
	void Start () {

		loopframeBegin();
	}
	
	// Update is called once per frame
	void Update () 
	{
		LoopFrame(MoonLightAnim);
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
			
			// The renderer stays off after the first pass, even though index wraps and keeps
			// cycling.
			if(++index >= frames.Length)
			{
				renderer.enabled = false;
				index = 0;
			}
		}
	}

	public void loopframe(Texture[] frames)
	{		
		// 10 fps taken from Time.time, e.g. 0.35 s over 3 frames gives 3 % 3 = 0.
		int temIndex = (int)(Time.time * 10.0f) % frames.Length;
		
		if (index != temIndex)
		{
			index = temIndex;
			renderer.material.mainTexture = frames[index];
		}
	}

	public void Move()
	{
		float runTime = 0.8f;
		float scaleTimes = 0.75f;
		// Shrinks x and z to 75% over 0.72 s.
		iTween.ScaleTo(gameObject, iTween.Hash("time",runTime * 0.9f,
		                                       "x",gameObject.transform.localScale.x * scaleTimes,"z",gameObject.transform.localScale.z * scaleTimes,
		                                       "EaseType","linear"));
	}
}
