/*
 * Reward banner driven by iTween. RewardblankShow bounces it in, then a tween named ComeShow moves
 * it back out and hides the corn icon. SetDistanceLog writes a distance, while SetRewardCornsNum
 * cancels ComeShow, pulls the banner back at once, shows "+N" and adds N to the CornScore counter.
 */
using UnityEngine;

public class AnimReward : MonoBehaviour {
	public GameObject corntag;
	public tk2dTextMesh distancelog;
	public GameObject fuck;

	void Start () {
		corntag.renderer.enabled = false;
	}
	
	void Update () {
	}

	public void RewardblankShow()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.625f,5,37.558f),  "islocal", true, "delay", 0.1f, "time", 2f, "easetype", iTween.EaseType.easeInOutElastic	, "onstart","SoundPlay"));
		// Starts at 3.1 seconds, after the 2-second bounce that began at 0.1 has ended; the name
		// lets SetRewardCornsNum stop it.
		iTween.MoveTo(gameObject, iTween.Hash("name","ComeShow","position", new Vector3(0.625f,8,37.558f),  "islocal", true, "delay", 3.1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCirc  , "oncomplete","ResetRewardBlank"));

	}
	void SoundPlay()
	{
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.prop_corn_protection);
	}
	public void SetDistanceLog(int distance)
	{
		distancelog.text = distance.ToString();
		// Commit applies the changed text to the mesh.
		distancelog.Commit();
		fuck.SetActive(true);
	}
	public void SetRewardCornsNum(int corncount)
	{
		fuck.SetActive(false);
		iTween.StopByName(gameObject,"ComeShow");
		iTween.MoveTo(gameObject,iTween.Hash("position", new Vector3(0.625f,8,37.558f),  "islocal", true, "delay", 0.1f, "time", 0.1f, "easetype", iTween.EaseType.easeInOutCirc  , "oncomplete","ResetRewardBlank"));
		
		corntag.renderer.enabled = true;
		distancelog.text = "+"+corncount.ToString();
		distancelog.Commit();
		Numbers num = GameObject.FindWithTag ("CornScore").GetComponent<Numbers>();
		num.number += corncount;
		num.setNumber();
	}
	void ResetRewardBlank()
	{
		corntag.renderer.enabled = false;
	}

}
