/*
 * Loops frames by the game clock, setting the texture only when the index changes; while stop is
 * true it holds the first frame.
 */
using UnityEngine;

public class Animate : MonoBehaviour {
	public float framesPerSecond = 10f;
	public bool stop;
	public Texture[] frames;
	private int index;
	void Start () {
		
		stop = false;

	}


	void Update ()
	{
		if (stop) {
			index = 0;
			renderer.material.mainTexture = frames[0];	
			return;
		}
		int i = (int)(Time.time * framesPerSecond) % frames.Length;
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = frames[index];
		}

	}
}
