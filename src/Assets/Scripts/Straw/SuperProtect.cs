/*
 * Shows frame 0 on start, then loops frames by the game clock, setting the texture only when the
 * computed index changes.
 */
using UnityEngine;

public class SuperProtect : MonoBehaviour {
	

	public float framesPerSecond = 10f;
	
	public Texture[] frames;
	private int index;
	void Start () {
		
		renderer.material.mainTexture = frames [0];
		
		
		index = 0;
	}

	void Update ()
	{
		
		int i = (int)(Time.time * framesPerSecond) % frames.Length;
		
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = frames[index];
		}

	}
}
