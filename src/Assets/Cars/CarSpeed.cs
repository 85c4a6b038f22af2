/*
 * Holds the states of the car's speed machine. The global state keeps the car's forward (z)
 * velocity between 60% and 100% of a cap built from the car's speed fields, and switches the
 * machine on fly messages. The speed-up state raises maxSpeed, turns off gravity and the car
 * colliders and tweens the car upward and forward, undoing all of it in Exit; the reduce state
 * then brings maxSpeed back down to MyValues.topSpeedX and returns to the normal state.
 */
using UnityEngine;

public class Car_GlobalState_Acc: State<Car>
{
	private Vector3 tempVec3;
	private static Car_GlobalState_Acc instance = null;
	
    public static Car_GlobalState_Acc Instance()
    {
        if (instance == null)
        {
            instance = new Car_GlobalState_Acc();
        }
 
        return instance;
    }
	
	public override void  Enter(Car entity)
	{
		entity.maxSpeed = MyValues.topSpeedX;
	}
	
	public override void  Execute(Car entity)
	{
		float nextSpeed;
		// Worked case: with priority2MaxSpeed -1, priorityMaxSpeed 20, changingSceneAddSpeed -1
		// and an addSpeedX of 5, the cap is 25 and z is held between 15 and 25.
		if(entity.priority2MaxSpeed>0){
			nextSpeed = entity.priority2MaxSpeed ;
		}else if(entity.priorityMaxSpeed>0){
			nextSpeed = entity.priorityMaxSpeed ;
		}else{
			nextSpeed = entity.maxSpeed ;
		}
		
		// A cap of 0 gets no bonus, so z is forced to 0 in both directions.
		if(nextSpeed!=0){
			if(entity.changingSceneAddSpeed<=0){
				nextSpeed += MyValues.addSpeedX ;
			}else{
				nextSpeed += entity.changingSceneAddSpeed ;
			}
		}
		tempVec3 = entity.rigidbody.velocity;
		if(tempVec3.z > nextSpeed){
			tempVec3.z = nextSpeed;
		}else if(tempVec3.z < nextSpeed * 0.6f){
			tempVec3.z = nextSpeed * 0.6f;
		}
		entity.rigidbody.velocity = tempVec3;
	}
	
	public override void  Exit(Car entity)
	{
		
	}
	
	public override bool  OnMessage(Car entity, Telegram telegram)
	{
		switch(telegram.Msg)
		{
			case MsgReceiver.CarFlyStart:{
				entity.GetFSM_Acc().ChangeState(Car_SpeedUpState_Acc.Instance());
				break;
			}
			//======================	飞过洞口	====================	
			case MsgReceiver.CarFlyStartInGameover:{
				entity.GetFSM_Acc().ChangeState(Car_SpeedUpState_AccInGameover.Instance());
				break;
			}
			case MsgReceiver.CarFlyEnd:{
				entity.GetFSM_Acc().ChangeState(Car_SpeedReduceState_Acc.Instance());
				break;
			}
			case MsgReceiver.CarFlyOfItemCard:{
				// 700 is used when the telegram carries no ItemCardAddCarfly; the distance is
				// stored on the chest state's single instance before the switch.
				int flyDistance=700;
				if(telegram._Behaviour!=null)
					flyDistance=((ItemCardAddCarfly)telegram._Behaviour).flyDistance;
			    
				Car_SpeedUpState_AccInChest.Instance().distance = flyDistance;
				entity.GetFSM_Acc().ChangeState(Car_SpeedUpState_AccInChest.Instance());
				break;
			}
		}
		return true;
	}
}

public class Car_SpeedReduceState_Acc: State<Car>
{
	private Vector3 nowSpeed;
	private Vector3 endSpeed;
	private static Car_SpeedReduceState_Acc instance = null;
	
    public static Car_SpeedReduceState_Acc Instance()
    {
        if (instance == null)
        {
            instance = new Car_SpeedReduceState_Acc();
        }
 
        return instance;
    }
	
	public override void  Enter(Car entity)
	{
		// Starts from the raised maxSpeed and eases toward 95% of topSpeedX; because that target
		// is below topSpeedX, the eased value must cross topSpeedX, where it is snapped to it and
		// the state ends.
		nowSpeed = new Vector3(entity.maxSpeed, 0, 0);
		endSpeed = new Vector3(MyValues.topSpeedX*0.95f, 0, 0);
	}
	
	public override void  Execute(Car entity)
	{
		// If the car has fallen to y -7 or below, the machine returns to normal at once; this
		// state does not reset maxSpeed before leaving.
		if(entity.rigidbody.transform.position.y <= -7){
			entity.GetFSM_Acc().ChangeState(Car_SpeedNormalState_Acc.Instance());
			return;
		}
		nowSpeed = Vector3.Lerp(nowSpeed, endSpeed, Time.deltaTime * MyValues.accReduceSmooth);
		entity.maxSpeed = nowSpeed.x;
		if(entity.maxSpeed <= MyValues.topSpeedX){
			entity.maxSpeed = MyValues.topSpeedX;
			entity.GetFSM_Acc().ChangeState(Car_SpeedNormalState_Acc.Instance());
		}
	}
	
	public override void  Exit(Car entity)
	{
		// Every exit, including the fall case, sends CarFlyRecover to ID_ACCMASK with the car as
		// extra info.
		MessageDispatcher.Instance().DispatchMessage(0.0f, entity.ID(), (int)ID.ID_ACCMASK, MsgReceiver.CarFlyRecover, entity);
	}
	
	public override bool  OnMessage(Car entity, Telegram telegram)
	{
			
		return false;
	}
}

public class Car_SpeedUpState_Acc: State<Car>
{
	private static Car_SpeedUpState_Acc instance = null;
	
    public static Car_SpeedUpState_Acc Instance()
    {
        if (instance == null)
        {
            instance = new Car_SpeedUpState_Acc();
        }
 
        return instance;
    }
	
	public override void  Enter(Car entity)
	{
		GameObject btnObj = GameObject.FindWithTag("BtnFlyStart");
		if(btnObj){
			GameObject.DestroyObject(btnObj);
		}
		CharacterAnima characterScript = entity.GetComponentInChildren<CharacterAnima>();
		characterScript.SetCharacterState(MyValues.animationStateChange);
		characterScript.AudioDashPlay();
		
		TempValue.flyed = true;
		TempValue.flyUsed ++;
		MessageDispatcher.Instance().DispatchMessage(0.0f,0,MsgSender.myCar,MsgReceiver.airStateFromF,null);
		// The fly speed grows with the square root of the base cap: with topSpeedX plus addSpeedX
		// at 20 it is speedChangeRate times 4.
		entity.maxSpeed = MyValues.speedChangeRate * Mathf.Pow((MyValues.topSpeedX + MyValues.addSpeedX - 4),0.5f);
		
		GameObject colliderBottom=GameObject.FindWithTag("ColiderBottom");
		colliderBottom.collider.enabled=false;
		GameObject colliderChassis=GameObject.FindWithTag("ColliderChassis");
		colliderChassis.collider.enabled=false;
		GameObject colliderBody=GameObject.FindWithTag("ColliderBody");
		colliderBody.collider.enabled=false;
		GameObject carWhole=GameObject.FindWithTag("CarWhole");
		carWhole.collider.enabled=false;
		GameObject straw_Anim=GameObject.FindWithTag("Straw_Anim");
		// Straw_Anim is raised 20 units here and lowered 20 in Exit, so the two must stay paired.
		straw_Anim.transform.localPosition=new Vector3(straw_Anim.transform.localPosition.x,straw_Anim.transform.localPosition.y+20,straw_Anim.transform.localPosition.z);
		StrawController strawController=entity.GetComponentInChildren<StrawController>();
		strawController.setStrawCollison(false);
		strawController.setStrawInFly(true);
		entity.rigidbody.useGravity = false;
		entity.setPrepareFly();
		Audio audioScript = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audioScript.PlayOneShot(MyValues.flyStart);
		
		float bigSpeed = MyValues.topSpeedX + MyValues.addSpeedX;
		// Time and distance for accelerating from bigSpeed to maxSpeed at flyCarAcceleration,
		// using v0·t + a·t²/2; e.g. from 20 to 30 at 5 gives 2 s and 50 units.
		float flyTime = (entity.maxSpeed - bigSpeed) / MyValues.flyCarAcceleration;
		
		float flyDistance = bigSpeed * flyTime + (MyValues.flyCarAcceleration * 0.5f) * flyTime * flyTime;
		// The tween lifts the car to y 3.5 over that time and, on completion, calls SetFly on the
		// car by name.
		iTween.MoveTo(entity.gameObject, iTween.Hash("name", "carSetFly", "y", 3.5f, "z", entity.transform.position.z+flyDistance,
		"time", flyTime, "EaseType", "linear", "oncomplete", "SetFly"));
		GameObject strawCorn=GameObject.FindWithTag("partOfMouse");
		if(strawCorn){
			strawCorn.renderer.enabled = false;
			Object.Destroy(strawCorn);
			Object.Destroy(strawCorn.renderer.material);
		}
		
		
	}
	
	public override void  Execute(Car entity)
	{
		// Each update holds the car at exactly (0, 0, maxSpeed) with the fixed rotation (0, 0, 1,
		// 0), overriding physics while gravity is off.
		Vector3 nextSpeed = new Vector3(0, 0, entity.maxSpeed);
		entity.rigidbody.velocity = nextSpeed;
		entity.rigidbody.rotation = new Quaternion(0, 0, 1, 0);
	}
	
	public override void  Exit(Car entity)
	{
		AudioSingle singleAudioScript = GameObject.FindWithTag("SingleAudio").GetComponent<AudioSingle>();
		singleAudioScript.StopAudio();
		CharacterAnima characterScript = entity.GetComponentInChildren<CharacterAnima>();
		characterScript.SetCharacterState((int)skeleton_animation.SJKNIGHT.RUN);
		// Stopping the tweens means SetFly is not called if the state ends before the rise
		// completes, and jumpGrounded then restores the jump machine to its normal state.
		iTween.Stop(entity.gameObject);
		MessageDispatcher.Instance().DispatchMessage(0.0f,0,MsgSender.myCar,MsgReceiver.jumpGrounded,null);
		entity.rigidbody.useGravity = true;
		
		GameObject colliderBottom=GameObject.FindWithTag("ColiderBottom");
		colliderBottom.collider.enabled=true;
		GameObject colliderChassis=GameObject.FindWithTag("ColliderChassis");
		colliderChassis.collider.enabled=true;
		GameObject colliderBody=GameObject.FindWithTag("ColliderBody");
		colliderBody.collider.enabled=true;
		GameObject carWhole=GameObject.FindWithTag("CarWhole");
		carWhole.collider.enabled=true;
		GameObject straw_Anim=GameObject.FindWithTag("Straw_Anim");
		straw_Anim.transform.localPosition=new Vector3(straw_Anim.transform.localPosition.x,straw_Anim.transform.localPosition.y-20,straw_Anim.transform.localPosition.z);
		
		
		entity.flyAnim.renderer.enabled = false;
		GameObject flyStrawAnim =GameObject.FindWithTag("StrawFlyAnim");
		flyStrawAnim.renderer.enabled = false;
		
		StrawController strawController=entity.GetComponentInChildren<StrawController>();
		strawController.setStrawInFly(false);
		strawController.setStrawCollison(true);
		
		entity.flyWheelL.renderer.enabled = false;
		entity.flyWheelR.renderer.enabled = false;
	}
	
	public override bool  OnMessage(Car entity, Telegram telegram)
	{
		return false;
	}
}
