/*
 * Plays StoneDuskFrames once at 12 frames per second and destroys the object after showing the
 * last frame. With 6 frames, that takes half a second.
 */
using UnityEngine;

public class StoneDusk : MonoBehaviour {
	
	private float framesPerSecond;
	private float dTime;
	private int index;
	public Texture[] StoneDuskFrames ;
	
	void Start () {
		index = 0;
		dTime = 0;
	}
	
	void Update () 
	{
		LoopDuskFrame();
	}
	
	private void LoopDuskFrame ()
	{		
		framesPerSecond = 12.0f;
		dTime += Time.deltaTime;
		if(dTime>=(1.0f/framesPerSecond)){
			dTime -=(1.0f/framesPerSecond);
			renderer.material.mainTexture = StoneDuskFrames[index];
			if(++index>=StoneDuskFrames.Length){
				Destroy(gameObject);
				return;
			}
		}
	}
}
