/*
 * Plays effects and background music on the object's own audio source, and gives each looping
 * effect an extra AudioSource per id. Clips come from the Inspector arrays by index, or from
 * Resources when the array has no clip for that index. PauseLoop(true) followed by
 * PauseLoop(false) resumes only the loops that were playing when the pause began.
 */
using UnityEngine;
using System.Collections.Generic;

// 声音（tag "Audio"）：音效号见 sound_type；自己的 audio 放背景音乐，循环音效各用一个 AudioSource
public class Audio : MonoBehaviour {
	public AudioClip[] clips = new AudioClip[0];	// 下标 = 音效号
	public AudioClip[] musics = new AudioClip[0];	// 下标 = 音乐状态（SwitchAudioState.nowState）

	/// <summary>
	/// A source is created on the first PlayLoop of an id and reused afterwards, and StopLoop keeps
	/// it.
	/// </summary>
	private Dictionary<int, AudioSource> loops = new Dictionary<int, AudioSource>();
	private List<AudioSource> pausedLoops = new List<AudioSource>();
	private int musicState = -1;

	public void PlayOneShot(int id) {
		audio.PlayOneShot(GetClip(clips, id, "Sound/" + (sound_type)id));
	}

	public void PlayLoop(int id) {
		if(!loops.ContainsKey(id)) {
			loops[id] = gameObject.AddComponent<AudioSource>();
			loops[id].clip = GetClip(clips, id, "Sound/" + (sound_type)id);
			loops[id].loop = true;
		}
		loops[id].Play();
	}

	public void StopLoop(int id) {
		if(loops.ContainsKey(id)) {
			loops[id].Stop();
			pausedLoops.Remove(loops[id]);
		}
	}

	public void PauseLoop(bool pause) {
		if(pause) {
			foreach(AudioSource s in loops.Values) {
				if(s.isPlaying) {
					s.Pause();
					pausedLoops.Add(s);
				}
			}
		} else {
			foreach(AudioSource s in pausedLoops) {
				s.Play();
			}
			pausedLoops.Clear();
		}
	}

	// 换成这个状态的背景音乐（是否播放由调用者决定）
	public void SwitchState(int state) {
		// Asking for the current state again leaves the clip as it is, so a playing track does not
		// restart.
		if(state != musicState) {
			musicState = state;
			audio.Stop();
			audio.clip = GetClip(musics, state, "Music/" + state);
		}
	}

	// 没在 Inspector 里给出的声音从 Resources 读
	public static AudioClip GetClip(AudioClip[] clips, int id, string path) {
		if(id < clips.Length && clips[id] != null) {
			return clips[id];
		}
		return Resources.Load(path, typeof(AudioClip)) as AudioClip;
	}
}
