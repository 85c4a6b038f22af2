/*
 * Three singleton states run the car's jump machine. The global state returns to the normal state
 * once a wheel touches ground, but not within 0.5 s of its Enter and not after airStateFromF until
 * jumpGrounded arrives. The normal state allows up to two jumps before switching to the air state,
 * which reacts to nothing, so only the global state leads out of it.
 */
using UnityEngine;


public class Car_GlobalState_Jump: State<Car>
{
	private float enterTime = 0;
	private static Car_GlobalState_Jump instance = null;
	private bool reActAble = true;
	
    public static Car_GlobalState_Jump Instance()
    {
        if (instance == null)
        {
            instance = new Car_GlobalState_Jump();
        }
 
        return instance;
    }
	public override void  Enter(Car entity)
	{
		enterTime = Time.time;
	}
	
    public override void  Execute(Car entity)
	{
		if(!reActAble) return;
		if(Time.time - enterTime < 0.5f) return;
		if(entity.carWheelF.wheelColider.isGrounded || entity.carWheelB.wheelColider.isGrounded){
			entity.GetFSM_Jump().SetGlobalStateState(Instance());
			entity.GetFSM_Jump().ChangeState(Car_NormalState_Jump.Instance());
		}
	}
	
    public override void  Exit(Car entity)
	{
		
	}
	
    public override bool  OnMessage(Car entity, Telegram telegram)
	{
		switch(telegram.Msg){
			case MsgReceiver.airStateFromF:{
				entity.GetFSM_Jump().ChangeState(Car_AirState_Jump.Instance());
				reActAble = false;
				break;
			}
			case MsgReceiver.jumpGrounded:{
				entity.GetFSM_Jump().SetGlobalStateState(Instance());
				entity.GetFSM_Jump().ChangeState(Car_NormalState_Jump.Instance());
				reActAble = true;
				break;
			}
		}
		return true;
	}
}

public class Car_NormalState_Jump: State<Car>
{
	private Vector3 tempVec3;
   	/// <summary>
   	/// Because each state is a single shared instance, jumpTimes and justJump are shared by every
   	/// Car using it; Enter clears both.
   	/// </summary>
   	private int jumpTimes = 0;
	private bool justJump = false;
	private static Car_NormalState_Jump instance = null;
	
    public static Car_NormalState_Jump Instance()
    {
        if (instance == null)
        {
            instance = new Car_NormalState_Jump();
        }
 
        return instance;
    }
	
    public override void  Enter(Car entity)
	{
		jumpTimes = 0;
		justJump = false;
	}
	
    public override void  Execute(Car entity)
	{
		// Re-applies jumpSpeed once, on the update after a jump message.
		if(justJump){
			justJump = false;
			tempVec3 = entity.rigidbody.velocity;
			tempVec3.y = MyValues.jumpSpeed;
			entity.rigidbody.velocity = tempVec3;
		}
	}
	
    public override void  Exit(Car entity)
	{
		
	}
	
    public override bool  OnMessage(Car entity, Telegram telegram)
	{
		switch(telegram.Msg){
			case MsgReceiver.jump:{
				if(GameObject.FindWithTag("Audio")){
					Audio audioScript = GameObject.FindWithTag("Audio").GetComponent<Audio>();
					audioScript.PlayOneShot(MyValues.jump);
				}
				
				Debug.Log("jump jump========"+jumpTimes);
				tempVec3 = entity.rigidbody.velocity;
				tempVec3.y = MyValues.jumpSpeed;
				entity.rigidbody.velocity = tempVec3;
				justJump = true;
				// Counts jumps since entering: the first jump stays in this state, the second
				// switches to the air state, where further jump messages are ignored until the
				// global state brings the machine back.
				if(++jumpTimes >= 2){
					entity.GetFSM_Jump().ChangeState(Car_AirState_Jump.Instance());
				}
				break;
			}
		}
		return false;
	}
}

public class Car_AirState_Jump: State<Car>
{
	private static Car_AirState_Jump instance = null;
	
    public static Car_AirState_Jump Instance()
    {
        if (instance == null)
        {
            instance = new Car_AirState_Jump();
        }
 
        return instance;
    }
	
    public override void  Enter(Car entity)
	{
		
	}
	
    public override void  Execute(Car entity)
	{
		
	}
	
    public override void  Exit(Car entity)
	{
		
	}
	
    public override bool  OnMessage(Car entity, Telegram telegram)
	{
		
		return false;
	}
}
