/*
 * Maps joystick and keypad input in the shop to item and tab codes stored in AboutKey. Item codes
 * run from thingsBtnOrgValue to thingsBtnOrgValue+thingsBtnConut-1, which is 40–47 after Start.
 * The horizontal axis steps by one and wraps. The vertical axis steps by three and refuses to
 * leave the range. Buttons 4 and 5 cycle rightBtnCode through 0–4, and Keypad0 steps forward with
 * wrap. Setting changeOnce moves the local cursor to thingsBtnOrgValue on the next Update while
 * isShopV is true. Per-input flags hold the previous frame's state, so each press acts once.
 */
using UnityEngine;

public class ShopViewKEY : MonoBehaviour {
	private int orgValue=40;
	private int orgBtn=0;
	private bool isF=false;
	private bool isT=false;
	private bool isX=false;
	private bool isY=false;
	private bool isK=false;
	private bool isN=false;
	private bool isM=false;
	public static bool changeOnce=false;

	private string strButtonState="JButton0";

	// Use this for initialization
	void Start () {
		AboutKey.thingsBtnCode=40;
		AboutKey.thingsBtnOrgValue=40;
		AboutKey.thingsBtnConut=8;
		AboutKey.rightBtnCode=0;
		AboutKey.isShopV=true;
		orgValue=AboutKey.thingsBtnOrgValue;
		AboutKey.isCurrentBtn=-1;
		AboutKey.isBuyPackageV=false;
		AboutKey.isBuyEquipV=false;
		AboutKey.scrollVOffsetZ=-120;
		AboutKey.isMoreGoldV=false;
	}
	
	// Update is called once per frame
	void Update () {

		if(AboutKey.isShopV){
			// changeOnce is used up only inside the isShopV branch, so a reset waits until the
			// shop view is active.
			if(changeOnce){
				orgValue=AboutKey.thingsBtnOrgValue;
				changeOnce=false;
			}
			if(Input.GetAxis("Joy1 Axis 1")>0.5&&isT==false){
				orgValue++;
				// With base 40 and count 8, pressing right at 47 gives 48, which is past the last
				// code, so it wraps to 40.
				if(orgValue>AboutKey.thingsBtnOrgValue+AboutKey.thingsBtnConut-1){
					orgValue=AboutKey.thingsBtnOrgValue;
				}else{
				}
				AboutKey.thingsBtnCode=orgValue;
			}
			if(Input.GetAxis("Joy1 Axis 1")>0.5){
				isT=true;
			}else{
				isT=false;
			}
			
			if(Input.GetAxis("Joy1 Axis 1")<-0.5&&isF==false){
				orgValue--;
				// Pressing left at 40 gives 39, which is below the base, so it wraps to 47.
				if(orgValue<AboutKey.thingsBtnOrgValue){
					orgValue=AboutKey.thingsBtnOrgValue+AboutKey.thingsBtnConut-1;
				}else{
				}
				AboutKey.thingsBtnCode=orgValue;
			}
			if(Input.GetAxis("Joy1 Axis 1")<-0.5){
				isF=true;
			}else{
				isF=false;
			}
		}

		if(Input.GetAxis("Joy1 Axis 2")>0.5&&isN==false){
			// A step of three that would leave the range is undone: at 46, +3 is 49, above 47, so
			// it returns to 46. thingsBtnCode is still rewritten with the same value.
			orgValue+=3;
			if(orgValue>AboutKey.thingsBtnOrgValue+AboutKey.thingsBtnConut-1){
				orgValue-=3;
			}else{
			}
			AboutKey.thingsBtnCode=orgValue;
		}
		if(Input.GetAxis("Joy1 Axis 2")>0.5){
			isN=true;
		}else{
			isN=false;
		}
		
		if(Input.GetAxis("Joy1 Axis 2")<-0.5&&isM==false){
			orgValue-=3;
			if(orgValue<AboutKey.thingsBtnOrgValue){
				orgValue+=3;
			}else{
			}
			AboutKey.thingsBtnCode=orgValue;
		}
		if(Input.GetAxis("Joy1 Axis 2")<-0.5){
			isM=true;
		}else{
			isM=false;
		}

		// rightBtnCode cycles 0–4 and wraps both ways, so button 4 at code 4 goes to 0.
		if(Input.GetKey(KeyCode.JoystickButton4)&&isX==false){
			orgBtn++;
			if(orgBtn>4){
				orgBtn=0;
			}else{
				
			}
			AboutKey.rightBtnCode=orgBtn;
		}
		isX=Input.GetKey(KeyCode.JoystickButton4);
		
		if(Input.GetKey(KeyCode.JoystickButton5)&&isY==false){
			orgBtn--;
			if(orgBtn<0){
				orgBtn=4;
			}else{
				
			}
			AboutKey.rightBtnCode=orgBtn;
		}
		isY=Input.GetKey(KeyCode.JoystickButton5);

		if(Input.GetKey(KeyCode.Keypad0)&&isK==false){
			// The >= test wraps at the last code, so 47 goes to 40 and never reaches 48.
			if(orgValue>=AboutKey.thingsBtnOrgValue+AboutKey.thingsBtnConut-1){
				orgValue=AboutKey.thingsBtnOrgValue;
			}else{
				orgValue++;
			}
			AboutKey.thingsBtnCode=orgValue;
		}
		isK=Input.GetKey(KeyCode.Keypad0);
	}
}
