using UnityEngine;

public class FlashSun : MonoBehaviour {
	public Texture[] sunshineFrames;
	int index = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		loopframe(sunshineFrames);
	}
	
	public void	loopframe(Texture[] frames)
	{
	   // The frame comes from game time at 10 per second, and the texture is only reassigned when
	   // it changes.
	   int tmpIndex = (int)(Time.time * 10) % frames.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = frames[index];
		}
	}

}
