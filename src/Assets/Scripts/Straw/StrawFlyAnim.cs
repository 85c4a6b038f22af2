/*
 * Retags its object StrawFlyAnim on start and loops strawFlyFrames by the game clock, changing the
 * texture only when the index changes.
 */
using UnityEngine;

public class StrawFlyAnim : MonoBehaviour 
{
	public float framesPerSecond = 12f;
		public Texture[] strawFlyFrames;
	private int index;
	
	void Start()
	{
		tag = "StrawFlyAnim";
	}
	
	
	void Update ()
	{
		loopframe (strawFlyFrames);
	}
	
	void loopframe(Texture[] frames)
	{
		int i = (int)(Time.time * framesPerSecond) % frames.Length;
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = frames[index];	
		}		
	}
}
