/*
 * A collected cloud flies to the cloud button's marker while shrinking, then credits the button
 * with one cloud, plays a ready sound and removes itself.
 */
using UnityEngine;

public class Cloud : MonoBehaviour 
{

	void Start () {
	
	}
	void Update () {
	
	}
	
	/// <summary>
	/// Runs as the oncomplete callback of the scale tween started in Move, which iTween calls by
	/// name. The Destroy(gameObject) call below resolves to Unity's object destruction, not back to
	/// this method.
	/// </summary>
	void Destroy()
	{
		GameObject GO_CloudBtn = GameObject.FindWithTag("BtnCloud");
		BtnCloud tempBtnCloud = GO_CloudBtn.GetComponent<BtnCloud>();
		tempBtnCloud.AddCloud();

		if (GameObject.FindWithTag("Audio"))
		{
			GameObject GO_Audio = GameObject.FindWithTag("Audio");
			Audio tempAudio = GO_Audio.GetComponent<Audio>();
			tempAudio.PlayOneShot((int)sound_type.cloud_ready);
		}


		Destroy(gameObject);
	}

	public void Move()
	{
		Vector3 targetPosition = GameObject.FindWithTag("BtnCloudPosition").transform.position;
		float runTime = 0.8f;
		float scaleTimes = 0.45f;
		iTween.MoveTo(gameObject, iTween.Hash("y",targetPosition.y,"z",targetPosition.z,
		                                      "time",runTime,
		                                      "EaseType","linear"));
		// The scale ends at 0.72 s, before the 0.8 s move, so the callback fires while the cloud
		// is still travelling.
		iTween.ScaleTo(gameObject, iTween.Hash("time",runTime * 0.9f,
		                                       "x",gameObject.transform.localScale.x * scaleTimes,"z",gameObject.transform.localScale.z * scaleTimes,
		                                       "EaseType","linear", "oncomplete","Destroy"));
	}
}
