/*
 * Loops flyWheelFrames by the game clock, setting the texture only when the computed frame index
 * changes.
 */
using UnityEngine;

public class flyWheelAnim : MonoBehaviour 
{
	public float framesPerSecond = 10f;
	
	
	public Texture[] flyWheelFrames;
	private int index;
	
	void Start () 
	{
		
	}

	void Update ()
	{
		
		int i = (int)(Time.time * framesPerSecond) % flyWheelFrames.Length;
		
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = flyWheelFrames[index];
		}

	}
	

}
