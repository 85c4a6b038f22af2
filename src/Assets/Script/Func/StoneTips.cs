using UnityEngine;

public class StoneTips : MonoBehaviour {
	public Texture [] frames ;
	public int framesPerSecond ;
	private int index;

	// Use this for initialization
	void Start () {
		index = 0;
		this.renderer.material.mainTexture=frames[0];
	}
	
	// Update is called once per frame
	void Update () {
		// The frame comes from real time, so it keeps animating when Time.timeScale is 0 and all
		// instances stay in step.
		int frames_index = (int)(Time.realtimeSinceStartup*framesPerSecond) % frames.Length;
		if( index != frames_index ){
			index = frames_index ;
			this.renderer.material.mainTexture=frames[index];
		}
	}
}
