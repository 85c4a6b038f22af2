/*
 * Shows a warning sprite for the boss of the current land type, chosen each frame by
 * setLevelFrame, according to the z gap between the Player car and that boss. In the far band it
 * shows a fixed frame that grows as the gap shrinks. In the near band it animates, starts the
 * warning loop and slides bossWarnF out and back through hide and resetPos. Once the camera is
 * within 13 units of the boss, or when TempValue.bossCovered is set, it hides and stops the sound.
 */
using UnityEngine;

public class BossWarningAnima : MonoBehaviour {

	public float framesPerSecond = 20f;

	public Texture[] warning_sun;
	public Texture[] warning_pig;
	public Texture[] warning_night;
	public Texture[] warning_cloud;
	Texture[] frames;
	int index;
	bool isWarn = true;

	public GameObject bossWarnF;
	public Camera maincamera;
	GameObject boss;
	GameObject car;

	int warningAudio;
	bool audioPlay = false;
	float lastPlayTime;

	void Start()
	{
		car = GameObject.FindWithTag("Player");
		setLevelFrame (TempValue.curLandsType);
		renderer.enabled = false;

		TempValue.bossCovered = false;

		audioPlay = false;
	}
	void Update()
	{
		if (TempValue.bossCovered)
		{
			renderer.enabled = false;
			if (GameObject.FindWithTag("Audio"))
			{
				Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
				audioCtl.StopLoop(warningAudio);				
			}
			return;
		}

		setLevelFrame (TempValue.curLandsType);

		// In the far band with TempValue.dis 0, the gap must lie between 18 and 36; both bounds
		// widen as dis grows.
		if ((car.transform.position.z - boss.transform.position.z )>= 18 + TempValue.dis / 3000 * 3
		    && (car.transform.position.z - boss.transform.position.z )<= 36 + TempValue.dis / 3000 * 6) 
		{

			float dis = car.transform.position.z - boss.transform.position.z;


			if(dis/36 <= 1.0f){

				// The scale factor 1.5 - dis/36 runs from 0.5 at a gap of 36 to 1.0 at a gap of
				// 18; gaps above 36 keep the previous scale.
				this.transform.localScale = new Vector3(0.07155862f * (1.5f - dis/36) ,0,0.1091148f *(1.5f - dis/36));

			}

			renderer.enabled = true;
			renderer.material.mainTexture = frames[3];
			audioPlay = false;
			
			if (GameObject.FindWithTag("Audio"))
			{
				Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
				audioCtl.StopLoop(warningAudio);				
			}
		} else if ((car.transform.position.z - boss.transform.position.z )< 18 + TempValue.dis / 3000 * 3
		           && (maincamera.transform.position.z - boss.transform.position.z ) > 13) 
		{
			this.transform.localScale = new Vector3(0.07155862f,0,0.1091148f);
			renderer.enabled = true;
			// audioPlay is cleared only in the far band, so the sound and slide start once per
			// entry into the near band, and the loop restarts only if over a second has passed
			// since the last start.
			if (!audioPlay)
			{
				audioPlay = true;
				if(Time.time-lastPlayTime > 1.0f){
					lastPlayTime = Time.time;
					if (GameObject.FindWithTag("Audio"))
					{
						Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
						audioCtl.PlayLoop(warningAudio);				
					}
				}
				
				Debug.Log("+++++++++++++++++++");
				iTween.MoveTo (bossWarnF, iTween.Hash ("x", bossWarnF.transform.position.x, "y", bossWarnF.transform.position.y, "z", bossWarnF.transform.position.z + 19, "time", 1f)); 
				Invoke ("hide", 2f);
				
			}
			LoopFrames();
			
		}else if((maincamera.transform.position.z - boss.transform.position.z ) <= 13){
			
			renderer.enabled = false;
			
			
			if (GameObject.FindWithTag("Audio"))
			{
				Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
				audioCtl.StopLoop(warningAudio);				
			}
		}else {
			
			renderer.enabled = false;
			
			
			if (GameObject.FindWithTag("Audio"))
			{
				Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
				audioCtl.StopLoop(warningAudio);				
			}
		}
	}

	public void LoopFrames()
	{
		int i = (int)(Time.time * framesPerSecond) % frames.Length;
		
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = frames[index];
		}
		
	}

	public void setLevelFrame(int levelType){


		switch(levelType){
		
			case(0):

					boss = GameObject.FindWithTag("Sun");
					frames = warning_sun;
					warningAudio = (int)SoundType.Boss_Sun_Warning;

					break;

			case(1):

					boss = GameObject.FindWithTag("NightFrost");
					frames = warning_night;
					warningAudio = (int)SoundType.Boss_Night_Warning;

					break;

			case(2):
					boss = GameObject.FindWithTag("GroundPig");
					frames = warning_pig;
					warningAudio = (int)SoundType.Boss_Pig_Warning;

					break;

			case(3):
					boss = GameObject.FindWithTag("RainCloud");
					frames = warning_cloud;
					warningAudio = (int)SoundType.Boss_Cloud_Warning;

					break;

			default :

					// Unknown land types fall back to the sun boss, frames and sound.
					boss = GameObject.FindWithTag("Sun");
					frames = warning_sun;
					warningAudio = (int)SoundType.Boss_Sun_Warning;

					break;
		
		}

	}

	void hide()
	{
		// Moves a further 20 units over 0.5 seconds; resetPos then jumps back 39, undoing this 20
		// and the 19 from the near-band slide.
		iTween.MoveTo (bossWarnF, iTween.Hash ("x", bossWarnF.transform.position.x, "y", bossWarnF.transform.position.y, "z", bossWarnF.transform.position.z + 20, "time", 0.5f)); 
			Invoke ("resetPos", 0.5f);

			Debug.Log("============");

	}

	void resetPos()
	{
		iTween.MoveTo (bossWarnF, iTween.Hash ("x", bossWarnF.transform.position.x, "y", bossWarnF.transform.position.y, "z", bossWarnF.transform.position.z - 39, "time", 0f));
	}
}
