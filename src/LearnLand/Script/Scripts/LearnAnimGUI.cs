/*
 * Plays one of four texture loops on the anim object's material during the lesson. The frame comes
 * from real time since startup, so it keeps animating while the game is paused.
 */
using UnityEngine;

public class LearnAnimGUI : MonoBehaviour {
	public GameObject anim;
	public Texture[] frames0;
	public Texture[] frames1;
	public Texture[] frames2;
	public Texture[] frames3;
	public float framesPerSecond = 10.0f;
	private Texture[] nowFrames;
	private int index;
	
	// Use this for initialization
	void Start () {
		nowFrames = frames0;
	}
	
	// Update is called once per frame
	void Update () {
		// For example, at 10 frames per second, 4.1 s gives 41, and with 6 frames 41 % 6 = 5. A
		// sequence with no frames makes this modulo throw.
		int i = (int)(Time.realtimeSinceStartup * framesPerSecond) % nowFrames.Length;
		if (index != i) {
			index = i;
			anim.renderer.material.mainTexture = nowFrames [index];
		}
	}
	
	/// <summary>
	/// Values outside 0 to 3 default to frames0. Frame 0 is set at once, and the following Update
	/// replaces it with the clock-derived frame.
	/// </summary>
	public void play(int num) {
		switch(num) {
			case 0:
				nowFrames = frames0;
				break;
			case 1:
				nowFrames = frames1;
				break;
			case 2:
				nowFrames = frames2;
				break;
			case 3:
				nowFrames = frames3;
				break;
			default:
				nowFrames = frames0;
				break;
		}
		anim.renderer.material.mainTexture = nowFrames [0];
		index = 0;
	}
}
