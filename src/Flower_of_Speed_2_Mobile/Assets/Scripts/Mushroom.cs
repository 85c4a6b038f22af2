using UnityEngine;

// 蘑菇：车从上面压到 MushTop 时 Chassis 调用（车被弹起）
public class Mushroom : MonoBehaviour {

	/// <summary>
	/// Assumes an object tagged Audio exists; FindWithTag returns null otherwise.
	/// </summary>
	public void MushRoomPressed () {
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.mushroom);
	}
}
