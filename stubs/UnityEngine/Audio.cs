// Stand-in for UnityEngine.AudioClip and AudioSource (Unity 4): nothing sounds; a source records what it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public float time;
		bool playing;
		public AudioClip lastOneShot;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Pause() { playing = false; }

		public void Stop()
		{
			playing = false;
			time = 0f;
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		/// <summary>
		/// This stub ignores volumeScale, unlike Unity, which scales the clip's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShot = clip;
			oneShots.Add(clip);
		}
	}
}
