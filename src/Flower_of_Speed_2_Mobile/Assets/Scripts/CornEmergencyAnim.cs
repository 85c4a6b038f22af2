/*
 * Plays a one-shot frame animation at the object tagged CornEmergencyAnim. One frame interval
 * after the last frame it plays the cloud_ready sound, calls AddCloud on the buttons tagged
 * BtnCloud, BtnMoon, BtnRock and BtnRain, and destroys itself.
 */
using UnityEngine;

public class CornEmergencyAnim : MonoBehaviour {
	public Texture[] frames;
	
	private int index;
	private float dTime;
	public float framesPerSecond = 10.0f;
    // Use this for initialization
	void Start () {
		index = 0;
		dTime = 0.0f;
		renderer.material.mainTexture = frames [0];
		GameObject cornEmergencyAnim = GameObject.FindWithTag ("CornEmergencyAnim");
		transform.parent = cornEmergencyAnim.transform.parent;
		transform.localPosition = cornEmergencyAnim.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		dTime += Time.deltaTime;
		if (dTime > 1.0f / framesPerSecond) {
			// The end test comes before drawing, so the last frame stays up a full interval; 8
			// frames at 10 fps finish after about 0.9 s, not 0.8. All four tagged buttons must
			// exist when it does.
			if(index >= frames.Length)
			{
				Audio aduio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				aduio.PlayOneShot((int)sound_type.cloud_ready);

				GameObject gO = GameObject.FindWithTag("BtnCloud");
				BtnCloud BtnCloud=gO.GetComponent<BtnCloud>();
				BtnCloud.AddCloud();
				gO = GameObject.FindWithTag("BtnMoon");
				BtnMoon BtnMoon=gO.GetComponent<BtnMoon>();
				BtnMoon.AddCloud();
				gO = GameObject.FindWithTag("BtnRock");
				BtnRock BtnRock=gO.GetComponent<BtnRock>();
				BtnRock.AddCloud();
				gO = GameObject.FindWithTag("BtnRain");
				BtnRain BtnRain=gO.GetComponent<BtnRain>();
				BtnRain.AddCloud();
				Destroy(gameObject);
				return;
			}
			dTime -= 1.0f / framesPerSecond;
				renderer.material.mainTexture = frames [index];
				index++;
				
		}
	}

}
