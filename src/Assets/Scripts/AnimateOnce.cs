/*
 * Plays frames once, starting from Start when playAutomatically is set, or from play(). After the
 * last frame it pauses, calls the virtual PlayEnd hook, then optionally destroys or hides the
 * object.
 */
using UnityEngine;

public class AnimateOnce : MonoBehaviour {
	public float framesPerSecond = 10f;
	
	public bool hideAferPlay=true;
	public bool destroyAferPlay;
	public bool playAutomatically = true;
	public Texture[] frames;
	private int index;
	
	private float dTime;
	private float lastTime;
	
	private bool pause=true;
	
	
	
	public void Start(){
		dTime = 0;
		lastTime = Time.realtimeSinceStartup;
		
		if (playAutomatically)
			play();
	}
	
	public void Update(){
		if (pause) {
			return;
		}
		// Uses real time rather than Time.deltaTime, so the animation keeps running while
		// Time.timeScale is 0.
		float timef = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
		dTime += timef;
		if(dTime > 1.0 / framesPerSecond){
			dTime -= 1.0f/framesPerSecond;
			if(++index >= frames.Length)  {
				pause = true;
				this.PlayEnd();
				if (destroyAferPlay)
				{
					DestroyObject(this.gameObject);
					Destroy(gameObject.renderer.material);
				}
				if (hideAferPlay)
				    renderer.enabled=false;
			}else{
				renderer.material.mainTexture=frames[index];
			}
		}
		
	}
	public void play(){
		renderer.enabled = true;
		dTime = 0 ;
		lastTime = Time.realtimeSinceStartup;
		renderer.material.mainTexture = frames[0];
		index = 0;
		pause = false;
	}
	
	public virtual void PlayEnd(){
		
	}
}
