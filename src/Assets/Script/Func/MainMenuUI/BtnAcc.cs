/*
 * A dash button paired with BtnAccMask. Hide moves it away and clears AboutKey.isCanFlyCar while
 * the meter fills. Show puts it back at a fixed local position when the meter is full. Pressing it
 * sends MSG_MID_READY to the mask and MSG_ROADFLY_READY to the animation director, unless
 * TempValue.inMidScene is set.
 */
using UnityEngine;

public class BtnAcc : BtnNormalBase{
	private Vector3 position;
	// Use this for initialization
	void Start () {
		BaseStart();
		// BtnAccMask states find this button with FindWithTag("BtnAcc"), so the tag must stay.
		this.tag="BtnAcc";
		position=new Vector3(0.362736f,-2.633759f,5.746044f);
	}
	
	// Update is called once per frame
	void Update () {
		BaseUpdate();
	}
	
	public override void PushFunction(){
		if(TempValue.inMidScene){
			return;
		}
		MessageDispatcher.Instance ( ).DispatchMessage (0, 0, (int)ID.ID_ACCMASK, (int)MSG.MSG_MID_READY, this);
		MessageDispatcher.Instance ( ).DispatchMessage (0, 0, (int)ID.ID_GAMEANIDIRECTOR, (int)MSG.MSG_ROADFLY_READY, this);
	}
	
	public override void ReleaseFunction(){
	}

	/// <summary>
	/// Hiding also clears AboutKey.isCanFlyCar.
	/// </summary>
	public void Hide(){
		this.transform.position=MyValues.hidePosition;
		AboutKey.isCanFlyCar=false;
	}

	public void Show(){
		// The dash sound plays only when the parent's local y is 0 or more; the button is placed
		// either way.
		if(this.transform.parent.transform.localPosition.y>=0){
			Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
			a.PlayOneShot((int)sound_type.dash);
		}
		this.transform.localPosition=position;
	}
}
