/*
 * When the one-shot animation finishes, pauses game time and hands over to BtnContinueGameOver.
 */
using UnityEngine;

public class AnimateBtn : AnimateOnce {

	public override void PlayEnd(){
		Time.timeScale = 0f;
		BtnContinueGameOver continueView = gameObject.GetComponent ("BtnContinueGameOver") as BtnContinueGameOver;
		continueView.enabled = true;
		this.enabled = false;
	}
}
