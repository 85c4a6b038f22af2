/*
 * Plays AccFlashFrames once, one frame every 1/25 second, on this renderer, then hides and
 * destroys the object after the last frame.
 */
using UnityEngine;

public class AccLandFlash : MonoBehaviour {
	
	float dTime;
	int index;
	
	public Texture[] AccFlashFrames;
	
	private float framesPerSecond = 25.0f;
		
	// Use this for initialization
	void Start () { 
	
	  index = 0;
	  dTime = 0;
	}
	// Update is called once per frame
	void Update () {
		
		LoopFlashFrame();
	}
	
	void LoopFlashFrame () {
		
		dTime += Time.deltaTime;
		
		if(dTime >= 1f/framesPerSecond){
			// Carries the leftover time into the next frame instead of resetting it.
			dTime -= 1f/framesPerSecond;
			renderer.material.mainTexture = AccFlashFrames[index++];
			
			if(index >= AccFlashFrames.Length){
				renderer.enabled = false;
				Destroy(gameObject);
				Destroy(renderer.material);
			}
		}
	}
}
