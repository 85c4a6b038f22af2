/*
 * Two looping frame animators driven by real time. Each shows frame
 * (int)(realtimeSinceStartup*framesPerSecond) modulo the frame count, so instances stay in step
 * and time scale has no effect. Each hides its renderer once the rounded clock passes startTime by
 * more than 1.5 s.
 */
using UnityEngine;

public class TapAnim : MonoBehaviour {
	public Texture [] frames ;
	public float framesPerSecond = 10 ;
	private int index;
	public float startTime;

	// Use this for initialization
	void Start () {
		this.renderer.material.mainTexture=frames[0];
		index = 0;
		// With startTime 0, a renderer that starts enabled hides once the rounded clock reaches 2.
		startTime=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(this.renderer.enabled){
			// Convert.ToInt32 rounds to the nearest whole number, with halves going to even. The
			// difference is therefore a whole number, and >1.5 means at least 2. With startTime
			// 10, hiding comes when the clock rounds to 12, about 1 to 2 s after the stamp.
			if(System.Convert.ToInt32(Time.realtimeSinceStartup)-startTime>1.5){
				this.renderer.enabled=false;
			}
		}
		// At 10 fps with 8 frames and a clock of 3.47 s: (int)34.7 is 34, and 34 % 8 picks frame
		// 2.
		int frames_index = (int)(Time.realtimeSinceStartup*framesPerSecond) % frames.Length;
		if( index != frames_index ){
			index = frames_index ;
			this.renderer.material.mainTexture=frames[index];
		}
	}
}

public class TapToFlyAnim : MonoBehaviour {
	public Texture [] frames ;
	public float framesPerSecond = 10 ;
	private int index;
	public float startTime;

	// Use this for initialization
	void Start () {
		this.renderer.material.mainTexture=frames[0];
		index = 0;
		startTime=0;
	}
	
	// Update is called once per frame
	void Update () {
		// Same whole-second test as TapAnim, so a startTime stamped by a trigger hides the
		// animation roughly 1 to 2 s later.
		if(this.renderer.enabled && System.Convert.ToInt32(Time.realtimeSinceStartup)-startTime>1.5){
			this.renderer.enabled=false;
		}
		int currentFrame = (int)(Time.realtimeSinceStartup*framesPerSecond) % frames.Length;
		if( currentFrame != index ){
			index = currentFrame ;
			this.renderer.material.mainTexture=frames[index];
		}
	}
}
