/*
 * Plays a countdown as a texture flipbook. Update uses real time, so it keeps running when time
 * scale is 0. play resets to frame 0, and Update advances one frame every 1/framesPerSecond
 * seconds, playing the ready sound when leaving frames 0, 5 and 10 and the go sound at 16. On the
 * last texture it pauses, calls PlayEnd and can hide the renderer. PlayEnd restores time scale,
 * moves the parent off-screen and clears the AboutKey.isCountDown flag that play set.
 */
using UnityEngine;

public class TimeTicker : MonoBehaviour {

	public Texture numberTex;
	public float framesPerSecond = 4;
	public Texture[] numberAnim;
	private int index;
	private float dTime;
	private float lastTime;
	private bool pause = true;
	public bool hideAferPlay = true;
	// Use this for initialization
	void Start () {
		// Start overrides any inspector value with 8, so one frame lasts 0.125 s.
		framesPerSecond=8;
		lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		if (pause) {
			return;
		}
		dTime = Time.realtimeSinceStartup - lastTime;
		if (dTime > 1.0f / framesPerSecond) {
			dTime -= 1.0f / framesPerSecond;
			lastTime = Time.realtimeSinceStartup;
			if(index==0||index==5||index==10){
				Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				audio.PlayOneShot((int)sound_type.ready);
			}
			if(index==16){
				Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				audio.PlayOneShot((int)sound_type.go);
			}
			// Pre-increment shows the next texture; stopping when index+1 reaches the length
			// leaves the last shown frame at index Length-1.
			renderer.material.mainTexture = numberAnim[++index];
			if(index+1>=numberAnim.Length)
			{
				pause = true;
				PlayEnd();
				if(hideAferPlay)
				{
					renderer.enabled = false;
				}
			}
		}
	}
	
	//Set
	public void SetNumber(float timer)
	{
		Vector2 scroll = new Vector2(timer,0);
		// The offset is set on the shared material, so every renderer using that material scrolls
		// with it.
		renderer.sharedMaterial.SetTextureOffset("_MainTex", scroll);
	}
	
	
	public void play()
	{
		lastTime = Time.realtimeSinceStartup;
		renderer.enabled = true;
		dTime = 0;
		renderer.material.mainTexture = numberAnim[0];
		index = 0;
		pause = false;
		AboutKey.isCountDown=true;
	}
	
	public virtual void PlayEnd()
	{
		Time.timeScale = 1.0f;
		this.transform.parent.transform.localPosition=new Vector3(0,-80,0);
		AboutKey.isCountDown=false;
	}
}
