/*
 * Moves to the target over 0.5 s of real time, then iTween's oncomplete calls Destroy by name.
 */
using UnityEngine;

// 成就完成时飞出的图标：飞到目标位置后消失（暂停时也播放）
public class AchieveIcon : MonoBehaviour {
	public GameObject icon;

	public void Play (Vector3 targetPS) {
		iTween.MoveTo(gameObject, iTween.Hash("position", targetPS, "time", 0.5f, "oncomplete", "Destroy", "ignoretimescale", true));
	}

	void Destroy () {
		Destroy(gameObject);
	}
}
