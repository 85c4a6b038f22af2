/*
 * Reacts to the player car's trigger contacts and runs a three-state speed boost. Start enters the
 * normal state. carPressedAction then throws the car forward and up and enters SpeedUp, which
 * raises the car's priorityMaxSpeed to 1.5 × topSpeedX for 0.6 s. SpeedDown then eases that cap
 * toward 0.95 × topSpeedX and returns to normal, which sets it to -1. OnTriggerEnter chooses its
 * action by the other collider's layer: waking static pieces, dispatching a stumble message,
 * spending shock absorbers, retiring a group's colliders or handling append objects.
 */
using System;
using UnityEngine;

public class Chassis :MonoBehaviour
{
	/// <summary>
	/// Created in Start, so GetFSM returns null if asked before Start has run.
	/// </summary>
	StateMachine<Chassis> m_pStateMachine;



	void Start ()
	{
		m_pStateMachine = new StateMachine<Chassis> (this);
		m_pStateMachine.SetCurrentState (FlowerTop_SpeedNormalState.Instance ());
	}

	public StateMachine<Chassis> GetFSM ()
	{
		return m_pStateMachine;
	}
	
	void Update ()
	{
		      
		m_pStateMachine.SMUpdate ();

	}

	public void carPressedAction()
	{
		GameObject aGameObject = GameObject.FindWithTag("Player");
		Car aCar = aGameObject.GetComponent<Car> ();
		// With a topSpeedX of 20, for example, the car leaves at (0, 17, 30), and SpeedUp sets its
		// cap to the same 30.
		Vector3 endvelocity = new Vector3 (0f, 17f, MyValues.topSpeedX*1.5f);
		m_pStateMachine.ChangeState (FlowerTop_SpeedUpState.Instance ());
		aCar.rigidbody.velocity = endvelocity;
	}
	/// <summary>
	/// Same launch at plain top speed with a smaller lift and no state change, so whatever cap is
	/// set stays.
	/// </summary>
	public void carPressedNoAction()
	{
		GameObject aGameObject = GameObject.FindWithTag("Player");
		Car aCar = aGameObject.GetComponent<Car> ();
		Vector3 endvelocity = new Vector3 (0f, 7f, MyValues.topSpeedX*1f);
		aCar.rigidbody.velocity = endvelocity;
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == (int)EPhysicsLayer.STATIC) {
			GameObject objCollLand = other.gameObject;
			if (objCollLand.transform.parent != null) {
				Transform objParent = objCollLand.transform.parent;
			
				int childCount = objParent.childCount;
				// Visits every sibling of the hit object, the object itself included. Only STATIC
				// ones with a rigidbody get this constraint set, which replaces any earlier one
				// and leaves Y/Z movement and X rotation free. Each is then woken so the change
				// applies at once.
				for (int i = 0; i < childCount; i++) {
					GameObject objChildCollLand = objParent.GetChild (i).gameObject;
					if (objChildCollLand.rigidbody == null || objChildCollLand.layer != (int)EPhysicsLayer.STATIC)
						continue;
					objChildCollLand.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
					objChildCollLand.rigidbody.WakeUp();
				}
			}
		} else if (other.gameObject.layer == 14)
		{
			GameObject propertyObj = GameObject.FindWithTag("PropertyAppend");
			// Stumble is skipped only when a PropertyAppend object exists and its feature is
			// shelterpuddle; with no such object the message is always sent.
			if(!propertyObj || propertyObj.GetComponent<PropertyAppend>().append_feature != CarFeatures.feature_shelterpuddle)
				MessageDispatcher.Instance().DispatchMessage(0 , 0, MsgSender.myCar, (int)CarNormalAccMsgType.stumple, null);
		}else if (other.gameObject.layer == 15)
		{
			// The absorber count lives in PlayerPrefs so it persists between runs. With a count of
			// 1 the animation plays, 0 is saved and reread, and the shock wheels are removed; with
			// a count of 0 the car stumbles instead.
			int num = PlayerPrefs.GetInt("ShockAbsorberNum" , 0);
			if(num>0)
			{
				GameObject aGameObject = GameObject.FindWithTag("Player");
				Car aCar = aGameObject.GetComponent<Car> ();
				aCar.ShockWheelsAnima();
				
				PlayerPrefs.SetInt("ShockAbsorberNum" , PlayerPrefs.GetInt("ShockAbsorberNum" , 1)-1);
				num = PlayerPrefs.GetInt("ShockAbsorberNum" , 0);
				if(num <= 0)
				{
					aCar.addCarShockWheels(false);
				}
			}
			else
			{
				MessageDispatcher.Instance().DispatchMessage(0 , 0, MsgSender.myCar, (int)CarNormalAccMsgType.stumple, null);
			}
		}
		else if(other.gameObject.layer == 16)
		{
			TempValue.isTeachMouse=true;
			Debug.Log("++++++++++++++mouse");
			GameObject objCollLand = other.gameObject;
			// This branch needs the hit object to have a parent, unlike the STATIC branch, which
			// checks for one.
			GameObject objParent = objCollLand.transform.parent.gameObject;
			int childCount = objParent.transform.childCount;
			for (int i = 0; i < childCount ; i++) {
				// Moving every sibling with a collider to layer 31 takes it out of layer 16, so a
				// group passes through this branch once.
				GameObject objChildLand = objParent.transform.GetChild (i).gameObject;
				if (objChildLand.collider != null) {
					objChildLand.layer = 31;
				}
			}
		}
		else if (other.gameObject.layer == (int)EPhysicsLayer.APPEND)
		{
			Transform objParent = other.transform.parent;
			
			int childCount = objParent.childCount;
			// Disabling every sibling collider, the hit one included, keeps the group from
			// triggering again.
			for (int i = 0; i < childCount; i++) {
				GameObject objChildCollLand = objParent.GetChild (i).gameObject;
				if (objChildCollLand.collider == null)
					continue;
				objChildCollLand.collider.enabled=false;
			}

			GameObject aGameObject = GameObject.FindWithTag("Player");

			if(other.gameObject.tag.Equals("MushTop"))
			{
				// A MushTop object must sit under a parent that has a Mushroom component.
				Mushroom aMushroom=other.transform.parent.GetComponent<Mushroom>();
				aMushroom.MushRoomPressed();
				aGameObject.rigidbody.velocity=new Vector3(0f,40f,40f);
			}
			else
			{
				iTween.ShakePosition(aGameObject.gameObject,iTween.Hash("y",-0.2,"time",0.2));
			}
		}
	}
	
	
	public class FlowerTop_SpeedUpState : State<Chassis>
	{
		/// <summary>
		/// There is one shared instance per state type, so car and enterTime belong to whichever
		/// Chassis entered it last.
		/// </summary>
		static FlowerTop_SpeedUpState instance;

		Car car;
		float enterTime;
		public static FlowerTop_SpeedUpState Instance()
		{
			if(instance == null)
			{
				instance = new FlowerTop_SpeedUpState();
			}
			return instance;
		}

		public override void Enter (Chassis Entity)
		{
			enterTime=Time.time;
            GameObject aGameObject = GameObject.FindWithTag("Player");
			car=aGameObject.GetComponent<Car>();
			car.priorityMaxSpeed=MyValues.topSpeedX*1.5f;
		}

		public override void Execute (Chassis Entity)
		{
			// SMUpdate calls this every frame; 0.6 s after Enter it hands over to SpeedDown.
			if(Time.time-enterTime>=0.6f)
			{
				Entity.GetFSM().ChangeState(FlowerTop_SpeedDownState.Instance());
			}
		}

		public override void Exit (Chassis Entity)
		{
		}
	}
	
	public class FlowerTop_SpeedDownState : State<Chassis>
	{
		static FlowerTop_SpeedDownState instance;

		GameObject carGameObject;

		float endSpeed;
		float nowSpeed;

		
		public static FlowerTop_SpeedDownState Instance()
		{
			if(instance == null)
			{
				instance = new FlowerTop_SpeedDownState();
			}
			return instance;
		}

		public override void Enter (Chassis Entity)
		{
            GameObject aGameObject = GameObject.FindWithTag("Player");
            Car aCar = aGameObject.GetComponent<Car>();
			endSpeed=MyValues.topSpeedX*0.95f;
			// Easing starts from the car's real forward speed, not from the cap it had.
			nowSpeed=aCar.rigidbody.velocity.z;
		}

		public override void Execute (Chassis Entity)
		{
            GameObject aGameObject = GameObject.FindWithTag("Player");
            Car aCar = aGameObject.GetComponent<Car>();
			// Lerp with t = 3 × deltaTime closes about 5% of the gap per frame at 60 fps, so 30
			// easing toward 19 becomes 29.45. The target, 0.95 × topSpeedX, is below topSpeedX, so
			// the cap always crosses the exit test. A speed already at or below topSpeedX exits on
			// the first Execute.
			nowSpeed = Mathf.Lerp (nowSpeed, endSpeed, Time.deltaTime*3); 
			aCar.priorityMaxSpeed=nowSpeed;
			if(aCar.priorityMaxSpeed<=MyValues.topSpeedX)
			{
				Entity.GetFSM().ChangeState(FlowerTop_SpeedNormalState.Instance());
			}
		}
			
		public override void Exit (Chassis Entity)
		{
		}
	}
	
	
	public class FlowerTop_SpeedNormalState : State<Chassis>
	{
		static FlowerTop_SpeedNormalState instance;
		
		public static FlowerTop_SpeedNormalState Instance()
		{
			if(instance == null)
			{
				instance = new FlowerTop_SpeedNormalState();
			}
			return instance;
		}

		public override void Enter (Chassis Entity)
		{
			GameObject aGameObject = GameObject.FindWithTag("Player");
			Car car=aGameObject.GetComponent<Car>();
			// -1 is the value this code writes to clear the cap once the boost ends.
			car.priorityMaxSpeed = -1f;
		}

		public override void Execute (Chassis Entity)
		{
		}
		
		public override void Exit (Chassis Entity)
		{
		}
	}

}
