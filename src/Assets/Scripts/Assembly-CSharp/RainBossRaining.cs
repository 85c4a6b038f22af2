/*
 * Loops sunshineFrames forever at ten per second, choosing the frame from Time.time and
 * reassigning the texture only when the index changes.
 */
using UnityEngine;

public class RainBossRaining : MonoBehaviour {
	
	public Texture[] sunshineFrames;
	private int index;
	
	void Start () {
	}
	
	void Update () 
	{
		loopframe(sunshineFrames);
	}
	
	public void loopframe(Texture[] frames){
		int index1 = (int)(Time.time * 10) % frames.Length;
		if(index != index1){
			index = index1;
			renderer.material.mainTexture = frames[index];
		}
	}
}
