/*
 * Turns joystick and keyboard input on the menu screen into selection codes kept in the shared
 * AboutKey statics. Start resets AboutKey to the menu view, with homeBtnCode at 3 and
 * homeVMusicCode at 0. Each Update then steps homeBtnCode through 0–5 with the horizontal axis and
 * homeVMusicCode through 0–3 with the vertical axis or the A key, wrapping at both ends. The isT,
 * isF, isX, isY and isK flags hold the previous frame's state, so one push moves the selection by
 * one step.
 */
using UnityEngine;

public class MenuViewKEY : MonoBehaviour {
	public static bool isHaveGift=false;

	private int orgValue=3;
	private int orgVol=0;
	private bool isF=false;
	private bool isT=false;
	private bool isX=false;
	private bool isY=false;
	public static bool  isGiftV;
	private bool isK=false;

	// Use this for initialization
	void Start () {
		AboutKey.isGameOverV=false;
		AboutKey.isCanPauseV=false;
		AboutKey.isGameV=false;
		AboutKey.isMenuV=true;
		AboutKey.homeBtnCode=orgValue;
		AboutKey.homeVMusicCode=0;
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.JoystickButton8)){
			Application.Quit();
		}

		if(AboutKey.isMenuV){
			if(Input.GetAxis("Joy1 Axis 1")>0.5&&isT==false){
				orgValue++;
				// With isHaveGift false, code 1 is skipped: moving right from 0 goes to 1 and is
				// bumped to 2, and moving left from 2 goes to 1 and drops to 0.
				if(!isHaveGift&&orgValue==1){
					orgValue++;
				}

				if(orgValue>5){
					orgValue=0;
				}
				AboutKey.homeBtnCode=orgValue;
			}
			// The held flag is updated after the step, so the stick must come back inside ±0.5
			// before it can step again.
			if(Input.GetAxis("Joy1 Axis 1")>0.5){
				isT=true;
			}else{
				isT=false;
			}

			if(Input.GetAxis("Joy1 Axis 1")<-0.5){

				if(isF==false){
					orgValue--;
					if(!isHaveGift&&orgValue==1){
						orgValue--;
					}
					
					if(orgValue<0){
						orgValue=5;
					}
					AboutKey.homeBtnCode=orgValue;
				}
				Debug.Log(" = = "+orgValue);
			}
			if(Input.GetAxis("Joy1 Axis 1")<-0.5){
				isF=true;
			}else{
				isF=false;
			}

		}
		// Volume codes change only while AboutKey.isSetOpen is false, for example 3 going up wraps
		// to 0.
		if(!AboutKey.isSetOpen){

			if(Input.GetAxis("Joy1 Axis 2")>0.5&&isX==false){
				orgVol++;
				if(orgVol>3){
					orgVol=0;
				}
				AboutKey.homeVMusicCode=orgVol;
			}
			if(Input.GetAxis("Joy1 Axis 2")>0.5){
				isX=true;
			}else{
				isX=false;
			}
			
			if(Input.GetAxis("Joy1 Axis 2")<-0.5&&isY==false){
				orgVol--;
				if(orgVol<0){
					orgVol=3;
				}
				AboutKey.homeVMusicCode=orgVol;
			}
			if(Input.GetAxis("Joy1 Axis 2")<-0.5){
				isY=true;
			}else{
				isY=false;
			}


			if(Input.GetKey(KeyCode.A) && isK==false){
				orgVol--;
				if(orgVol<0){
					orgVol=3;
				}
				AboutKey.homeVMusicCode=orgVol;
				Debug.Log("QQQQQQQ = = "+AboutKey.homeVMusicCode);
			}
			// Saving this frame's A state makes a held key count as one press.
			isK=Input.GetKey(KeyCode.A);
		}
	}
}
