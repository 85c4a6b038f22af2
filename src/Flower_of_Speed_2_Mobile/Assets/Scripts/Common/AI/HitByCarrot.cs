/*
 * Plays a one-shot frame animation at the position and parent of the object tagged hitByCarrotPS.
 * It plays the hog_radish_hit sound on Start and destroys itself in the same Update that shows the
 * last frame.
 */
using UnityEngine;

public class HitByCarrot : MonoBehaviour {
	public Texture[] frames;
	private int index;
	private float dTime;
	public float framesPerSecond = 10.0f;
	// Use this for initialization
	void Start () {
		index = 0;
		dTime = 0.0f;
		renderer.material.mainTexture = frames [0];
		GameObject hitByCarrotPS = GameObject.FindWithTag ("hitByCarrotPS");
		transform.parent = hitByCarrotPS.transform.parent;
		transform.localPosition = hitByCarrotPS.transform.localPosition;

		Audio aduio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		aduio.PlayOneShot((int)sound_type.hog_radish_hit);
	}
	
	// Update is called once per frame
	void Update () {
		dTime += Time.deltaTime;
		if (dTime > 1.0f / framesPerSecond) {
			dTime -= 1.0f / framesPerSecond;
				renderer.material.mainTexture = frames [index];
				index++; 
				if(index >= frames.Length)
				{
					Destroy(gameObject);
				}
		}
	}
}
