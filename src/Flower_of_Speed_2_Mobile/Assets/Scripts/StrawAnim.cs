/*
 * Loops a straw animation from the clock and keeps a corn counter that decides whether the straw
 * is visible. Each add plays corn_getin, registers the renderer in MyValues.carRenderers and shows
 * it. Each decrement removes one entry and hides the straw once the count reaches 0.
 */
using UnityEngine;

public class StrawAnim : MonoBehaviour {
	public Texture[] animFrames;
	public float framesPerSecond = 12.0f;
	private int index;
	public int Num_corn;
	// Use this for initialization
	void Start () {
		tag = "Straw_Anim";
		Num_corn = 0;
	}
	
	// Update is called once per frame
	void Update () {
		loopframe (animFrames);
	}

	private void loopframe(Texture[] frames) {
		int index10 = (int)(Time.time * framesPerSecond) % frames.Length;
		if (index != index10) {
			index = index10;
			renderer.material.mainTexture = frames [index];
		}
	}

	public void StrawAnimPlusControl()
	{
		Num_corn--;
		MyValues.carRenderers.Remove (renderer);
		// Two adds then one decrement leave a count of 1 with the straw still visible; the second
		// decrement hides it.
		if (Num_corn == 0) {
			renderer.enabled = false;
		}
	}

	public void StrawAnimAddControl()
	{

		Num_corn++;

		if (Num_corn > 0) {
						Audio aduio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
						aduio.PlayOneShot ((int)sound_type.corn_getin);
						MyValues.carRenderers.Add (renderer);
						renderer.enabled = true;
				}
	}

}
