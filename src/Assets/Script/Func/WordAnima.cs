/*
 * Slides this object with iTween to a fixed position on Start. When comeOutScreen is called, it
 * slides it to a second fixed position. Each move plays the tutorial word sound first.
 * ignoretimescale keeps the moves running when the time scale is 0 or slowed.
 */
using UnityEngine;

public class WordAnima : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		comeInScreen();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void comeInScreen()
	{
		
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot((int)sound_type.tutorial_word);

		// Moves to the world-space target in 1 s.
		iTween.MoveTo(this.gameObject,iTween.Hash("x", 36.67f,"y",-100f,"z",-100f,"time",1f,"ignoretimescale",true));
	}

	void stayInSCreen()
	{
	}

	public  void comeOutScreen()
	{
		
		Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		a.PlayOneShot((int)sound_type.tutorial_word);

		// The exit move takes 0.5 s and changes x and z.
		iTween.MoveTo(this.gameObject,iTween.Hash("x", 36f,"y",-100f,"z",-82.5f,"time",0.5f,"ignoretimescale",true));
	}
}
