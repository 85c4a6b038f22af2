/*
 * Base sprite that cycles animFrames on the renderer and finds the CameraPerspective object for
 * subclasses.
 */
using UnityEngine;

public class SpriteAnim : MonoBehaviour {
	public Texture[] animFrames;
	protected GameObject backGroundCamera;
	public float destroyDis = 30f;
	public float framesPerSecond = 10.0f;
	
	private int index;
		
	// Use this for initialization
	protected void Start () { 
	  index = 0;
	  backGroundCamera =  GameObject.FindWithTag ("CameraPerspective");
	}
	// Update is called once per frame
	protected void Update () {
		LoopFrames ();
	}
	
	void LoopFrames () {
		// The frame comes from global time: at 10 fps and t=2.35, the index is 23 modulo the frame
		// count. The texture is set only when the index changes.
		int index_temp  = (int)(Time.time * framesPerSecond) % animFrames.Length;
		if(index != index_temp){
	    	index = index_temp;
	    	renderer.material.mainTexture = animFrames[index];
		} 
	}
}
