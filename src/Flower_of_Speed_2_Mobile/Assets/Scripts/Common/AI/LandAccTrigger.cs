/*
 * Registers itself under id 22 and turns trigger contacts into a speed cap on the player car's
 * priority2MaxSpeed. An AccPot contact launches the car and enters SpeedUp, which holds the cap at
 * 0.4 × flySpeedX until the car drops below y = -2. An AccLand contact sets that cap directly.
 * After either, the next contact with anything else switches to SpeedDown, which eases the cap
 * toward 0.95 × topSpeedX and hands over to Normal, where the cap is -1. Messages routed here go
 * to the state machine, and every state accepts them without acting.
 */
using UnityEngine;

public class LandAccTrigger : BaseGameEntity
{
	StateMachine<LandAccTrigger> m_pStateMachine;
	/// <summary>
	/// Set by either accelerating contact and cleared by the first other contact, so one ordinary
	/// contact ends a boost.
	/// </summary>
	public bool isTrigger;
	public AccLandFlash flash;
	void Start ()
	{
		SetID(22,this);
		isTrigger = false;
		m_pStateMachine = new StateMachine<LandAccTrigger> (this);
		m_pStateMachine.SetCurrentState (LandAccTrigger_SpeedNormalState.Instance ());
	}
	
	void Update ()
	{
	
		m_pStateMachine.SMUpdate ();
	}

	public StateMachine<LandAccTrigger> GetFSM ()
	{
		return m_pStateMachine;
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if (other.collider.CompareTag ("AccPot")) {
            isTrigger = true;            
            GameObject carObj_temp = GameObject.FindWithTag("Player");
            // With a flySpeedX of 50, for example, the car leaves at (0, 28, 20), and SpeedUp sets
            // the cap to the same 20.
            Vector3 velocity = new Vector3(0, 28, MyValues.flySpeedX * 0.4f);
            carObj_temp.GetComponent<Car>().rigidbody.velocity = velocity;
			m_pStateMachine.ChangeState (LandAccTrigger_SpeedUpState.Instance ());
                      
			Audio aduio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
			aduio.PlayOneShot((int)sound_type.road_speedup);

			AccLandFlash currentFlash = (AccLandFlash)Instantiate(flash);
			// The flash goes under the contacted object's root, 20 units along X from the object's
			// parent, so the contacted object needs a parent.
			currentFlash.transform.parent = other.transform.root;
			currentFlash.transform.position = new Vector3(other.transform.parent.position.x + 20, 
			                                              other.transform.parent.position.y, 
			                                              other.transform.parent.position.z);

		} else if(other.collider.CompareTag ("AccLand")) {
			isTrigger = true;
			GameObject carObj_temp = GameObject.FindWithTag("Player");
			// No state change happens here. If the machine is in Normal, whose Execute does
			// nothing, the cap keeps this value until a later ordinary contact starts SpeedDown.
			carObj_temp.GetComponent<Car>().priority2MaxSpeed = MyValues.flySpeedX * 0.4f;
				
		} else if (isTrigger) {
			isTrigger = false;
			m_pStateMachine.ChangeState (LandAccTrigger_SpeedDownState.Instance ());
		}
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	
	
	public class LandAccTrigger_SpeedUpState : State<LandAccTrigger>
	{
		static LandAccTrigger_SpeedUpState instance;

		Car car;
		public static LandAccTrigger_SpeedUpState Instance()
		{
			if(instance == null)
			{
				instance = new LandAccTrigger_SpeedUpState();
			}
			return instance;
		}

		public override void Enter (LandAccTrigger Entity)
		{
			GameObject aGameObject = GameObject.FindWithTag("Player");
			car=aGameObject.GetComponent<Car>();
			car.priority2MaxSpeed=MyValues.flySpeedX*0.4f;
		}

		public override void Execute (LandAccTrigger Entity)
		{
			// Falling below y = -2 ends the boost with no further contact. isTrigger stays true,
			// so the next contact also calls ChangeState to SpeedDown.
			if(car.transform.position.y < -2f)
			{
				Entity.GetFSM().ChangeState(LandAccTrigger_SpeedDownState.Instance());
			}
		}

		public override void Exit (LandAccTrigger Entity)
		{
		}
		
		/// <summary>
		/// Returning true reports the telegram as handled without doing anything; the other two
		/// states do the same.
		/// </summary>
		public override bool OnMessage(LandAccTrigger Entity, Telegram telegram)
		{
			return true;
		}
	}
	
	public class LandAccTrigger_SpeedDownState : State<LandAccTrigger>
	{
		static LandAccTrigger_SpeedDownState instance;

		GameObject carGameObject;
		
		
		float endSpeed;
		float nowSpeed;
		
		public static LandAccTrigger_SpeedDownState Instance()
		{
			if(instance == null)
			{
				instance = new LandAccTrigger_SpeedDownState();
			}
			return instance;
		}

		public override void Enter (LandAccTrigger Entity)
		{
			GameObject aGameObject = GameObject.FindWithTag("Player");
			Car aCar = aGameObject.GetComponent<Car>();
			endSpeed=MyValues.topSpeedX*0.95f;
			nowSpeed=aCar.rigidbody.velocity.z;
		}

		public override void Execute (LandAccTrigger Entity)
		{
			GameObject aGameObject = GameObject.FindWithTag("Player");
			Car aCar = aGameObject.GetComponent<Car>();
			// Uses t = 5.5 × deltaTime, closing about 9% of the gap per frame at 60 fps: with
			// topSpeedX 20, 25 easing toward 19 becomes 24.45. The exit at or below topSpeedX is
			// always reached because the target sits under it.
			nowSpeed = Mathf.Lerp (nowSpeed, endSpeed, Time.deltaTime*5.5f); 
			aCar.priority2MaxSpeed=nowSpeed;
			if(aCar.priority2MaxSpeed<=MyValues.topSpeedX)
			{
				Entity.GetFSM().ChangeState(LandAccTrigger_SpeedNormalState.Instance());
			}
		}
			
		public override void Exit (LandAccTrigger Entity)
		{
		}
		
		public override bool OnMessage(LandAccTrigger Entity, Telegram telegram)
		{
			return true;
		}
	}
	
	
	public class LandAccTrigger_SpeedNormalState : State<LandAccTrigger>
	{
		static LandAccTrigger_SpeedNormalState instance;
		
		public static LandAccTrigger_SpeedNormalState Instance()
		{
			if(instance == null)
			{
				instance = new LandAccTrigger_SpeedNormalState();
			}
			return instance;
		}
		public override void Enter (LandAccTrigger Entity)
		{
			GameObject aGameObject = GameObject.FindWithTag("Player");
			Car car=aGameObject.GetComponent<Car>();
			// -1 clears this cap.
			car.priority2MaxSpeed=-1f;
		}
		public override void Execute (LandAccTrigger Entity)
		{
		}
		
		public override void Exit (LandAccTrigger Entity)
		{
		}
		
		public override bool OnMessage(LandAccTrigger Entity, Telegram telegram)
		{
			return true;
		}
	}

}
