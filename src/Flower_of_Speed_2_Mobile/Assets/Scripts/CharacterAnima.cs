/*
 * Drives a driver portrait by swapping the renderer's main texture. In Update's state loop, state
 * 0 plays the normal frames for one second and then hands over to state 2. State 2 holds whatever
 * frame is showing for three seconds and returns to state 0. State 1 loops the happy frames until
 * SetCharacterState picks another state. Start also picks the dash and drop sound ids from the
 * saved CurrentCharacter, and AudioDashPlay and AudioDropPlay later play them through the object
 * tagged Audio.
 */
using UnityEngine;

public class CharacterAnima : MonoBehaviour {
	
	public Texture[] NormalAnima;
	public Texture[] HappyAnima;
	private Texture[] curAnima;
	
	
	private float framesPerSecond = 10.0f;
	private int index;
	
	private float dTime;
	/// <summary>
	/// -1 means no timer is running; TimeTicker stores Time.time on its first call and compares
	/// against it on later calls.
	/// </summary>
	private float enterTime = -1F;
	
	private float deltaTime;

	public int state_character;
	
	private int audioDash;
	private int audioDrop;
	
	void Start ()
	{
		curAnima = NormalAnima;
		enterTime=-1F;
		SetAudioCharacter(PlayerPrefs.GetInt("CurrentCharacter", 0));
	}
	
	void Update () {
		switch (state_character) {
		case 0:
			deltaTime=1f;
			curAnima = NormalAnima;
			LoopAnima();
			TimeTicker(2);
			break;
		case 1:
			curAnima = HappyAnima;
			LoopAnima();
			break;
		case 2:
			deltaTime=3f;
			TimeTicker(0);
			break;
		default:
			break;
		}
	}
	
	private void LoopAnima() {
		dTime += Time.deltaTime;
		// Advances at most one frame per call, and subtracting the interval keeps the leftover; at
		// 10 fps, 0.13 s of accumulated time shows one frame and carries 0.03 s forward.
		if (dTime > 1.0f / framesPerSecond) {
			dTime -= 1.0f / framesPerSecond;
			
			renderer.material.mainTexture = curAnima[index++];
			
			if(index >= curAnima.Length) {
				index = 0;
			}
		}
	}
	
	private void TimeTicker(int state)
	{
		if(enterTime==-1)
		{
			enterTime = Time.time;
		}
		else if(Time.time-enterTime>deltaTime)
		{
			enterTime=-1;
			index=0;
			state_character=state;
		}
	}
	
	public void SetCharacterState(int CharacterState)
	{
		state_character=CharacterState;
		// index is shared by both frame arrays, so it restarts at 0 to stay inside the new array.
		// Clearing enterTime makes the next state's timer start fresh.
		index=0;
		enterTime=-1;
	}



	private void SetAudioCharacter(int characterType)
	{
		// Ids 0 and 2 and any unlisted id all get the uncle sounds.
		switch(characterType)
		{
		case 0:
			audioDash = (int)sound_type.driver_uncle_dash;
			audioDrop = (int)sound_type.driver_uncle_drop;
			break;
		case 1:
			audioDash = (int)sound_type.driver_et_dash;
			audioDrop = (int)sound_type.driver_et_drop;
			break;
		case 2:
			audioDash = (int)sound_type.driver_uncle_dash;
			audioDrop = (int)sound_type.driver_uncle_drop;
			break;
		case 3:
			audioDash = (int)sound_type.driver_girl_dash;
			audioDrop = (int)sound_type.driver_girl_drop;
			break;
		case 4:
			audioDash = (int)sound_type.driver_panda_dash;
			audioDrop = (int)sound_type.driver_panda_drop;
			break;
		case 5:
			audioDash = (int)sound_type.driver_santa_dash;
			audioDrop = (int)sound_type.driver_santa_drop;
			break;
		default:
			audioDash = (int)sound_type.driver_uncle_dash;
			audioDrop = (int)sound_type.driver_uncle_drop;
			break;
		}
	}
	
	public void AudioDashPlay(){
		Audio currentAudio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		currentAudio.PlayOneShot (audioDash);
	}
	
	public void AudioDropPlay(){
		Audio currentAudio = GameObject.FindWithTag ("Audio").GetComponent<Audio> ();
		currentAudio.PlayOneShot (audioDrop);
	}
}
