using UnityEngine;

public class SwitchAudioState : MonoBehaviour {
	public int nowState;
	// Use this for initialization
	void Start () {
		if(GameObject.FindWithTag("Audio")){
			Audio audioScript = GameObject.FindWithTag("Audio").GetComponent<Audio>();
			audioScript.SwitchState(nowState);
			//音乐大于0&&没在播放,播放
			if(PlayerPrefs.GetFloat("musicVol",1.0f)>0.002f && !audioScript.audio.isPlaying){
				audioScript.audio.Play();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
