/*
 * Plays the reward animation for one pushed achievement entry, then puts a fresh entry in its
 * place. Play starts the mask and icon effects and schedules four callbacks on fixed delays:
 * PlayBackAnim, PlayAchieveIcon, HideStuff and ShowStuff. ShowStuff asks the tagged
 * AchievementController for a new entry for slot pushingAchieveNum and moves it to this entry's
 * position. Every tween ignores time scale, so the sequence runs even when Time.timeScale is 0.
 */
using UnityEngine;

public class AnimAchievementEntry : PushAchievementEntry {
	
	/// <summary>
	/// Slot index 0–2. ShowStuff passes it back to the controller so the replacement is stored in
	/// the same prefs slot.
	/// </summary>
	public int pushingAchieveNum;
	
	public AnimateOnce mask;
	public AnimateOnce iconBackAnim;
	public GameObject icon;
	public AchieveIcon achieveIcon;
	private Vector3 targetPS;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Play(Vector3 PS){
		targetPS = PS;
		mask.play();
		// The punch acts only on x and z, scaled by the icon's current size and then by 1.1 below.
		// For example, localScale (2,1,3) gives a punch of (2.2,0,3.3).
		Vector3 punchAmount = new Vector3(1 * icon.transform.localScale.x, 0, 1 * icon.transform.localScale.z);
		iTween.PunchScale(icon, iTween.Hash("amount", punchAmount * 1.1f, "delay", 0.5f, "time", 0.5f, "ignoretimescale", true));
		// Each MoveFrom starts and ends at the current position, so nothing moves. The tweens act
		// only as timers: their oncomplete calls the named method after 0.65, 0.95, 1.05 and 1.65
		// seconds.
		iTween.MoveFrom(gameObject, iTween.Hash("position", gameObject.transform.position, "time", 0.65f, "oncomplete","PlayBackAnim" , "ignoretimescale", true));
		iTween.MoveFrom(gameObject, iTween.Hash("position", gameObject.transform.position, "time", 0.95f, "oncomplete","PlayAchieveIcon" , "ignoretimescale", true));
		iTween.MoveFrom(gameObject, iTween.Hash("position", gameObject.transform.position, "time", 1.05f, "oncomplete", "HideStuff", "ignoretimescale", true));
		iTween.MoveFrom(gameObject, iTween.Hash("position", gameObject.transform.position, "time", 1.65f, "oncomplete", "ShowStuff", "ignoretimescale", true));
	}

	void PlayBackAnim(){
		Audio audioScript=GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audioScript.PlayOneShot((int)sound_type.ui_achievement_Stats_01);

		iconBackAnim.play();
	}
	void PlayAchieveIcon(){
		// The copy takes the icon's texture and position, so it starts exactly where the icon is.
		AchieveIcon achieveIconIns = Instantiate(achieveIcon) as AchieveIcon;
		achieveIconIns.icon.renderer.material.mainTexture = icon.renderer.material.mainTexture;
		achieveIconIns.transform.parent = this.transform;
		achieveIconIns.transform.position = icon.transform.position;
		achieveIconIns.Play(targetPS);
	}
	
	void HideStuff(){
		iTween.FadeTo(icon, iTween.Hash("alpha", 0, "time", 0.3f, "ignoretimescale", true));	
		iTween.FadeTo(descriptionObj, iTween.Hash("alpha", 0, "time", 0.3f, "ignoretimescale", true));	
		iTween.FadeTo(cornValue.gameObject, iTween.Hash("alpha", 0, "time", 1f, "ignoretimescale", true));
	}
	
	void ShowStuff(){
		Audio audioScript=GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audioScript.PlayOneShot((int)sound_type.ui_achievement_Stats_03);

		AchievementController achievementController = GameObject.FindWithTag("AchievementController").GetComponent<AchievementController>();
		AnimAchievementEntry animAchievementEntryIns = achievementController.GetAnimAchievementEntry(pushingAchieveNum);
		// This is null when the controller has nothing left to push, and the slot then gets no
		// replacement.
		if(!animAchievementEntryIns){
			return;
		}
		animAchievementEntryIns.transform.parent = transform.parent;
		animAchievementEntryIns.transform.position = transform.position;
		
		iTween.FadeTo(animAchievementEntryIns.gameObject, iTween.Hash("alpha", 1, "time", 1f, "ignoretimescale", true));
		
		Vector3 tempPosition = animAchievementEntryIns.descriptionObj.transform.position;
		// The description starts 11 units further along z and slides linearly back to its own
		// position.
		tempPosition.z += 11;
		iTween.MoveFrom(animAchievementEntryIns.descriptionObj, iTween.Hash("position", tempPosition, "easetype", "linear", "time", 0.5f, "ignoretimescale", true));
		iTween.PunchScale(animAchievementEntryIns.icon, iTween.Hash("amount", animAchievementEntryIns.icon.transform.localScale, "time", 0.5f, "ignoretimescale", true));
		iTween.PunchScale(animAchievementEntryIns.mask.gameObject, iTween.Hash("amount", animAchievementEntryIns.mask.transform.localScale, "time", 0.5f, "ignoretimescale", true));
	}
}
