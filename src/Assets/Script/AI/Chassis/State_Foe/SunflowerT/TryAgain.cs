/*
 * Timed try-again banner that runs on real time, so it ignores the time scale. After 1.2 seconds
 * it plays a sound and slides to a fixed position, and iTween's oncomplete then calls ScreenFade
 * to show the white cover. After destroyTime it hides the cover, resets the TeachingController on
 * the main camera and destroys itself.
 */
using UnityEngine;

public class TryAgain : MonoBehaviour
{
	
	public float destroyTime = 2.5f;
	private float enterTime;
	
	private GameObject WhiteObj;
	private bool playBegain;
	void Start ()
	{
		// Overrides any inspector value, so the lifetime is always 2.5 seconds.
		destroyTime = 2.5f;
		
		enterTime = Time.realtimeSinceStartup;
		WhiteObj = GameObject.FindWithTag("WhiteCover");
		playBegain = false;
		
	}
	
	void Update ()
	{
		if(Time.realtimeSinceStartup - enterTime > 1.2f  &&  !playBegain)
		{
			playBegain = true;
			comeOutScreenTry();
		}
		if (Time.realtimeSinceStartup - enterTime > destroyTime)
		{
			if(WhiteObj)
			{
				WhiteCover whiteObj = WhiteObj.GetComponent<WhiteCover>();
				whiteObj.Hide();
			}
			
			TeachingController teachController = Camera.mainCamera.GetComponent<TeachingController>();
			teachController.Reset();
			GameObject.Destroy(gameObject);
		}
	}
	
	public void comeOutScreenTry()
	{
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.tutorial_word);
		
		
		iTween.MoveTo(gameObject, iTween.Hash("x",36f, "y",-100f, "z",-82.5f, "time",0.5f, "ignoretimescale", true, "oncomplete","ScreenFade"));
	}
	
	void ScreenFade()
	{
		if(WhiteObj)
		{
			WhiteCover whiteObj = WhiteObj.GetComponent<WhiteCover>();
			whiteObj.Show();
		}
	}
	
	void GuiCameraShow()
	{
		
	}
	
}
