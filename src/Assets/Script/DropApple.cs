/*
 * Animates dropFrame on every frame and destroys the object once its z minus the main camera's z
 * falls below MyValues.foeDestroyDis.
 */
using UnityEngine;

public class DropApple : MonoBehaviour {
	public Texture[] dropFrame;
	public float framesPerSecond = 12.0f;
	int index = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		loopframe(dropFrame);
		if(transform.localPosition.z - Camera.main.transform.position.z < MyValues.foeDestroyDis) {
			Destroy(gameObject);
		}
	}
	
	void	loopframe(Texture[] frames)
	{
	   // At 12 fps with 5 frames, a Time.time of 2.3 gives (int)27.6 = 27, and 27 % 5 selects
	   // frame 2.
	   int tmpIndex = (int)(Time.time * framesPerSecond) % frames.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = frames[index];
		}
	}
}
