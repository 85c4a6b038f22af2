/*
 * Uses a single audio source for everything, so PlayLoop replaces the previous loop's clip, and
 * clips are looked up the same way Audio does.
 */
using UnityEngine;

// 单声道声音（tag "SingleAudio"）：只用自己的 audio，StopAudio 全停
public class AudioSingle : MonoBehaviour {
	public AudioClip[] clips = new AudioClip[0];	// 下标 = 音效号

	public void PlayOneShot(int id) {
		audio.PlayOneShot(Audio.GetClip(clips, id, "Sound/" + (sound_type)id));
	}

	public void PlayLoop(int id) {
		audio.clip = Audio.GetClip(clips, id, "Sound/" + (sound_type)id);
		audio.loop = true;
		audio.Play();
	}

	public void StopAudio() {
		audio.Stop();
	}
}
