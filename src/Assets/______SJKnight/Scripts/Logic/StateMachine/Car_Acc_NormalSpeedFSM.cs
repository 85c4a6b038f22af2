/*
 * Runs the car's normal-speed acceleration state as a host for a parallel set of sub-states that
 * each write the car's maxSpeed. Enter builds a fresh ParallelStateMachine and seeds it with the
 * Normal sub-state. Execute adds DropDown whenever the car is at y -7 or lower. OnMessage turns
 * stop, stumble and big-stumble telegrams into new sub-state instances, but only while
 * priorityMaxSpeed is zero or less. The Normal, Stumble and BigStumble sub-states return early
 * from Execute when their grade is below what GetMaxGrade reports for their kind, so only the
 * top-graded of them set the speed. MyValues.carPauseTime is shared between sub-states: DropDown's
 * Exit sets it to 2, Stop reads it every frame, and Stop's Exit sets it back to 1.5.
 */
using UnityEngine;

public class Car_SpeedNormalState_Acc : State<Car>
{
    public ParallelStateMachine<Car_SpeedNormalState_Acc> m_pStateMachine;
    public Car car;
    /// <summary>
    /// Tracks the Stop sub-state that DropDown last added, so the next landing can pass it to
    /// RemoveStateWithoutExit before storing and adding a replacement.
    /// </summary>
    public Car_SpeedNormalState_Acc_Stop oldCar_SpeedNormalState_Acc_Stop;

    public ParallelStateMachine<Car_SpeedNormalState_Acc> GetFSM()
    {
        return m_pStateMachine;
    }

    private static Car_SpeedNormalState_Acc instance;

	
	/// <summary>
	/// Lazily creates one shared instance; car and m_pStateMachine are overwritten on every Enter,
	/// so they always reflect the most recent caller.
	/// </summary>
	public static Car_SpeedNormalState_Acc Instance ()
	{
		if (instance == null) {
			instance = new Car_SpeedNormalState_Acc ();
		}
		return instance;
	}
	
	public override void Enter (Car Entity)
	{
        car = Entity;
        // A new parallel machine is built on every Enter, so sub-states from an earlier visit are
        // not carried into this one.
        m_pStateMachine = new ParallelStateMachine<Car_SpeedNormalState_Acc>(this);
        m_pStateMachine.AddNewState(Car_SpeedNormalState_Acc_Normal.Instance());


		// When no CheckPointController-tagged object exists in the scene, MSG_StatePause is
		// dispatched to the Car target from the car's ID, with the car as extra data.
		if (GameObject.FindGameObjectWithTag ("CheckPointController") == null) {
			MessageDispatcher mdInstance = MessageDispatcher.Instance ();
			mdInstance.DispatchMessage (0, 
				Entity.ID (), 
				(int)GameObjectState.Car, 
				(int)CarMsgType.MSG_StatePause, 
				Entity);
		}
	}
	
	public override void Execute (Car Entity)
	{
        //消除掉落bug
        if (Entity.rigidbody.transform.position.y <= -7) 
        {
            // This check runs every frame while the car stays at or below y -7, so the DropDown
            // singleton is offered to AddNewState on each of those frames.
            m_pStateMachine.AddNewState(Car_SpeedNormalState_DropDown.Instance());
        }

        //执行子状态逻辑
        m_pStateMachine.PSMUpdate();
    }
	
	public override void Exit (Car Entity)
	{
        // Clears the sub-states; the next Enter builds a new machine that starts with only Normal.
        m_pStateMachine.RemoveAllStates();
	}
	
	public override bool OnMessage (Car Entity, Telegram telegram)
	{
		//如果是普通状态
		if (Entity.priorityMaxSpeed <= 0) {
			if (telegram.Msg == (int)CarNormalAccMsgType.stop) {
				m_pStateMachine.AddNewState (new Car_SpeedNormalState_Acc_Stop ());
			} else if (telegram.Msg == (int)CarNormalAccMsgType.stumple) {
				m_pStateMachine.AddNewState (new Car_SpeedNormalState_Acc_Stumble ());
			} else if (telegram.Msg == (int)CarNormalAccMsgType.bigStumpled) {
				m_pStateMachine.AddNewState (new Car_SpeedNormalState_Acc_BigStumble ());
			} 
		}
		// Reports the telegram as unhandled in every case, including when a sub-state was added.
		return false;
	}
}
//正常速度
public class Car_SpeedNormalState_Acc_Normal : State<Car_SpeedNormalState_Acc>
{
    public Car_SpeedNormalState_Acc_Normal()
    {

    }

    private static Car_SpeedNormalState_Acc_Normal instance;

    public static Car_SpeedNormalState_Acc_Normal Instance()
    {
        if (instance == null)
        {
            instance = new Car_SpeedNormalState_Acc_Normal();
            // kind and grade are set only when the singleton is first created, so every later
            // Instance call returns the same ranked object.
            instance.kind = (int)FSMKindPriorityAcc.CarARMNormalSpeed;
            instance.grade = (int)CarARMNormalSpeedFSMPriority.Normal;
        }
        return instance;
    }

    public override void Enter(Car_SpeedNormalState_Acc Entity)
    {
        if (grade < Entity.GetFSM().GetMaxGrade(kind))
        {
            return;
        }
    }

    public override void Execute(Car_SpeedNormalState_Acc Entity)
    {
        // Yields to any higher-graded sub-state of the same kind. Otherwise it writes full top
        // speed every frame, which replaces the reduced speeds once the higher-graded states are
        // gone.
        if (grade < Entity.GetFSM().GetMaxGrade(kind))
        {
            return;
        }
        Entity.car.maxSpeed = MyValues.topSpeedX;
    }

    public override void Exit(Car_SpeedNormalState_Acc Entity)
    {
        
    }
}
public class Car_SpeedNormalState_Acc_BigStumble : State<Car_SpeedNormalState_Acc>
{
	public Car_SpeedNormalState_Acc_BigStumble ()
	{
        // Each new instance is ranked in the same kind as Normal, so the grade comparison decides
        // which of them writes maxSpeed.
        kind = (int)FSMKindPriorityAcc.CarARMNormalSpeed;
        grade = (int)CarARMNormalSpeedFSMPriority.BigStumble;
	}
	
	private float enterTime;
	
	public override void Enter (Car_SpeedNormalState_Acc Entity)
	{
        TempValue.hitInGround = true;
        // enterTime drives the 10-second lifetime checked in Execute.
        enterTime = Time.time;
		
		//车身回弹
		iTween.ShakePosition (Entity.car.gameObject,
		                      iTween.Hash ("y", -0.2, "time", 0.2));
		
		
		//发出结束后续状态的消息
		MessageDispatcher mdInstance = MessageDispatcher.Instance ();
		mdInstance.DispatchMessage (0, 
		                            0, 
		                            (int)GameObjectState.Car, 
		                            (int)CarMsgType.MSG_LaidUp, 
		                            null);
	}
	
	public override void Execute (Car_SpeedNormalState_Acc Entity)
	{
        // After 10 seconds the state removes itself. Until then, while it outranks its kind,
        // maxSpeed is half of topSpeedX; for example, a top speed of 30 gives 15.
        if (Time.time - enterTime >= 10)
        {
            Entity.GetFSM().RemoveState(this);
        }

        if (grade < Entity.GetFSM().GetMaxGrade(kind))
        {
            return;
        }
        Entity.car.maxSpeed = MyValues.topSpeedX * 0.5f;

    }
	
	public override void Exit (Car_SpeedNormalState_Acc Entity)
	{
	}
}

public class Car_SpeedNormalState_Acc_Stumble : State<Car_SpeedNormalState_Acc>
{
	private float enterTime;
	
	public Car_SpeedNormalState_Acc_Stumble ()
	{
        kind = (int)FSMKindPriorityAcc.CarARMNormalSpeed;
        grade = (int)CarARMNormalSpeedFSMPriority.Stumble;
	}
	public override void Enter (Car_SpeedNormalState_Acc Entity)
	{
        TempValue.hitInGround = true;

        //设置退出时间
		enterTime = Time.time;
		
		//车身回弹
		iTween.ShakePosition (Entity.car.gameObject,
		                      iTween.Hash ("y", -0.2, "time", 0.2)); 
		
		
		//发出结束后续状态的消息
		MessageDispatcher mdInstance = MessageDispatcher.Instance ();
		mdInstance.DispatchMessage (0, 
		                            0, 
		                            (int)GameObjectState.Car, 
		                            (int)CarMsgType.MSG_LaidUp, 
		                            null);
	}
	public override void Execute (Car_SpeedNormalState_Acc Entity)
	{
        //退出
        if (Time.time - enterTime >= 3)
        {
            Entity.GetFSM().RemoveState(this);
        }
        
        if (grade < Entity.GetFSM().GetMaxGrade(kind))
        {
            return;
        }
        Entity.car.maxSpeed = MyValues.topSpeedX * 0.8f;
	}
	public override void Exit (Car_SpeedNormalState_Acc Entity)
	{
	}
}

public class Car_SpeedNormalState_Acc_Stop : State<Car_SpeedNormalState_Acc>
{

    private float enterTime;//速度为0的进入时间
    private float willExitTime;//退出时间
    public Car_SpeedNormalState_Acc_Stop()
    {
        kind = (int)FSMKindPriorityAcc.CarARMNormalSpeed;
        grade = (int)CarARMNormalSpeedFSMPriority.Stop;
    }

    /// <summary>
    /// Accumulates frame time for the 0.2-second SuperProtect pulse in Execute.
    /// </summary>
    private float dTime;
    private bool carVisible;//是否可见
    /// <summary>
    /// Becomes true once speed is restored, so AddSpeed runs only once per Stop instance.
    /// </summary>
    private bool noHarmTime;//秸秆无害状态时间内
	
	public override void Enter (Car_SpeedNormalState_Acc Entity)
	{
        noHarmTime = false;
		
		//是否碰到地面的设置为true
        TempValue.hitInGround = true;

        //记录下时间
        enterTime = Time.time;
		
		dTime = 0.0f;
		carVisible = false;
		
		//发出结束后续状态的消息
		MessageDispatcher mdInstance = MessageDispatcher.Instance ();
		mdInstance.DispatchMessage (0, 
		                            0, 
		                            (int)GameObjectState.Car, 
		                            (int)CarMsgType.MSG_LaidUp, 
		                            null);
		//光波射线修改
		mdInstance.DispatchMessage (0, 
		                            0, 
		                            (int)GameObjectState.Light, 
		                            (int)LightMsgType.Pause, 
		                            null);
		
		
		
		//停下来
		Entity.car.maxSpeed = 0;
		
		//轮子设置为0
		GameObject go = GameObject.FindWithTag ("Player");
		// The Player-tagged car is looked up separately from Entity.car; this pauseCollider(false)
		// is reversed by pauseCollider(true) in Exit.
		Car _car = go.GetComponent<Car> ();
		_car.pauseCollider (false);
		
		Entity.car.carWheelB.wheelColider.motorTorque = 0;
		Entity.car.carWheelF.wheelColider.motorTorque = 0;

		Entity.car.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
		                                   RigidbodyConstraints.FreezePositionZ |
		                                   RigidbodyConstraints.FreezeRotation;
		
	}
	
	public override void Execute (Car_SpeedNormalState_Acc Entity)
	{
		//改变颜色
        dTime += Time.deltaTime;
        // Subtracting 0.2 instead of zeroing keeps the leftover time, so a long frame carries its
        // excess into the next pulse.
        if (dTime > 0.2f)
        {
            dTime -= 0.2f;
            SuperProtectActive();
        }
		
		//恢复速度
        if ((Time.time - enterTime) > MyValues.carPauseTime && !noHarmTime)
        {
            noHarmTime = true;
            AddSpeed();
        }
		
		//结束本次状态
        if ((Time.time - enterTime) > MyValues.carPauseTime + 2)
        {
            Entity.GetFSM().RemoveState(this);
        }
	}
	
	public override void Exit (Car_SpeedNormalState_Acc Entity)
	{
        // Restores 1.5 so that a later Stop not preceded by DropDown uses the shorter pause.
        MyValues.carPauseTime = 1.5f;
		
		GameObject go = GameObject.FindWithTag ("Player");
		Car _car = go.GetComponent<Car> ();
		_car.pauseCollider (true);
		
		carVisible = true;
		
		
		SuperProtectDisActive ();
		
		//光波射线修改
		MessageDispatcher mdInstance = MessageDispatcher.Instance ();
		mdInstance.DispatchMessage (0, 
		                            0, 
		                            (int)GameObjectState.Light, 
		                            (int)LightMsgType.Continue, 
		                            null);
		
		//恢复最大速度
		Entity.car.maxSpeed = MyValues.topSpeedX;
		Entity.car.carWheelB.wheelColider.motorTorque = MyValues.wheelTorque;
		Entity.car.carWheelF.wheelColider.motorTorque = MyValues.wheelTorque;
		
		// These constraints leave Y and Z position and X rotation free, the same set AddSpeed
		// applies, rather than the full lock applied in Enter.
		Entity.car.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
		                                   RigidbodyConstraints.FreezeRotationY |
		                                   RigidbodyConstraints.FreezeRotationZ;
	}

	public override bool OnMessage (Car_SpeedNormalState_Acc Entity, Telegram telegram)
	{
		return false;
	}
	
	//改变角色颜色，用来标识角色无害化
	private void SuperProtectActive ()
	{
		// Only switches the SuperProtect renderer on, so the repeated 0.2-second calls from
		// Execute set the same value each time. SuperProtectDisActive in Exit switches it off.
		GameObject go = GameObject.FindWithTag ("SuperProtect");
		
		if (go) {
			go.renderer.enabled = true;
		} else {
			Debug.LogError ("SuperProtectActive, superProtect is equal " + go);
		}
	}
	private void SuperProtectDisActive ()
	{
		GameObject go = GameObject.FindWithTag ("SuperProtect");
		
		if (go) {
			go.renderer.enabled = false;
		} else {
			Debug.LogError ("SuperProtectDisActive, superProtect is equal " + go);
		}
	}
	
	/// <summary>
	/// Flips carVisible. When it was true, this shows every renderer copied from
	/// MyValues.carRenderers; when it was false, it hides them. Null or destroyed entries are
	/// skipped.
	/// </summary>
	private void CarVisibleOther ()
	{
		Renderer[] carRenderers = (Renderer[])MyValues.carRenderers.ToArray (typeof(Renderer));
		
		//改变颜色
		if (carVisible) {
			carVisible = false;
			for (int i = 0; i <= carRenderers.Length - 1; i++) {
				if (carRenderers [i]) {
					carRenderers [i].renderer.enabled = true;
				}
			}			
			
		} else {
			carVisible = true;
			for (int i = 0; i <= carRenderers.Length - 1; i++) {
				if (carRenderers [i]) {
					carRenderers [i].renderer.enabled = false;
				}
			}
		}
	}
	/// <summary>
	/// Flips carVisible and fades the Player object to full or zero alpha with a zero-length iTween
	/// fade.
	/// </summary>
	private void CarVisible ()
	{
		GameObject go = GameObject.FindWithTag ("Player");
	
		//改变颜色
		if (carVisible) {
			carVisible = false;
			iTween.FadeTo (go, 1, 0.0f);

			
		} else {
			carVisible = true;
			iTween.FadeTo (go, 0, 0.0f);
		}
	}
	
	//恢复速度
	private void AddSpeed ()
	{
		GameObject go = GameObject.FindWithTag ("Player");
		Car car = go.GetComponent<Car> ();
		
		//设置为原始速度
		car.maxSpeed = MyValues.topSpeedX;
		
		car.carWheelF.wheelColider.motorTorque = MyValues.wheelTorque;
		car.carWheelB.wheelColider.motorTorque = MyValues.wheelTorque;

		//将秸秆显示出来
		GameObject straw = GameObject.FindWithTag ("partOfMouse");
		// The straw flash is started only when no partOfMouse-tagged object exists.
		if (straw == null) {
			StrawController sc = car.GetComponentInChildren<StrawController> ();
			sc.setFlashStraw (true); 
		}
		
		//将载体碰撞体启动
		{
			//将载体碰撞体复位
			GameObject node = GameObject.FindWithTag ("CarWhole");
			Collider curBoxColider = node.collider;
            // Puts CarWhole on layer 26 and, below, ColliderChassis on layer 25 while re-enabling
            // their colliders along with ColiderBottom.
            node.layer = 26;
			curBoxColider.enabled = true;
            
            node = GameObject.FindWithTag("ColiderBottom");
            curBoxColider = node.GetComponent<BoxCollider>();
            curBoxColider.enabled = true;

            node = GameObject.FindWithTag("ColliderChassis");
			curBoxColider = node.GetComponent<BoxCollider>();
            node.layer = 25;
			curBoxColider.enabled = true;
		}
		
		// 设置不移动
		car.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
		                            RigidbodyConstraints.FreezeRotationY |
		                            RigidbodyConstraints.FreezeRotationZ;
		
		//光波射线修改
		MessageDispatcher mdInstance = MessageDispatcher.Instance ();
		// Exit also sends Light Continue, so the light receives it twice over one Stop.
		mdInstance.DispatchMessage (0, 
		                            0, 
		                            (int)GameObjectState.Light, 
		                            (int)LightMsgType.Continue, 
		                            null);
	}
	
	
	
}
//载体下落
public class Car_SpeedNormalState_DropDown : State<Car_SpeedNormalState_Acc>
{
    /// <summary>
    /// Set in Enter and read in Execute, so Enter must run before Execute.
    /// </summary>
    private Car car;
    private Vector3 lineDirection;

    public Car_SpeedNormalState_DropDown()
    {
       
    }
    
    private static Car_SpeedNormalState_DropDown instance;

    public static Car_SpeedNormalState_DropDown Instance()
    {
        if (instance == null)
        {
            instance = new Car_SpeedNormalState_DropDown();
            instance.kind = (int)FSMKindPriorityAcc.CarARMNormalSpeed;
            instance.grade = (int)CarARMNormalSpeedFSMPriority.DropDown;
        }
        return instance;
    }
	
	
	public override void Enter (Car_SpeedNormalState_Acc Entity)
	{
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.vehicle_drop);
		//获取车子
        car = GameObject.FindWithTag("Player").GetComponent<Car>();

        CharacterAnima ca = car.GetComponentInChildren<CharacterAnima>();
        ca.AudioDropPlay();

        //降低匀速
        car.maxSpeed = 17;

        //添加掉落动画
        GameObject node = GameObject.FindWithTag("Straw_Anim");
        StrawAnim strawAnim = node.GetComponent<StrawAnim>();
        strawAnim.Num_corn = 1;
        strawAnim.StrawAnimPlusControl();
    
        //角度设置
        car.rigidbody.rotation = Quaternion.AngleAxis(180, Vector3.forward) ;
        
        //射线方向
        lineDirection = new Vector3(0, 1, 0);
	}
	
	public override void Execute (Car_SpeedNormalState_Acc Entity)
	{
		//如果射线碰到地面则结束状态
        //两个射线方向
        Vector3 leftLineOrigin = new Vector3(car.rigidbody.transform.position.x,
                                             car.rigidbody.transform.position.y,
                                             car.rigidbody.transform.position.z - 0.8f);
        Vector3 rightLineOrigin = new Vector3(car.rigidbody.transform.position.x,
                                                     car.rigidbody.transform.position.y,
                                                     car.rigidbody.transform.position.z + 0.6f);






        //为了性能，只投射含有土壤和地面的层
        LayerMask mask = 2560;
        RaycastHit leftHit ;
        RaycastHit rightHit;

        if(Physics.Raycast(leftLineOrigin,
                            lineDirection,
                            out leftHit,
                            100f,
                            mask)
           && Physics.Raycast(rightLineOrigin,
                            lineDirection,
                            out rightHit,
                            100f,
                            mask)
            && leftHit.collider.gameObject != null
            && rightHit.collider.gameObject != null)
        {
            //修改位置
            Vector3 newPos = new Vector3
                (
                    car.rigidbody.transform.position.x,
                    leftHit.collider.transform.position.y + 4f,
                    car.rigidbody.position.z + 0.5f
                );
            car.rigidbody.position = newPos;

            //移除眩晕状态
            Entity.m_pStateMachine.RemoveStateWithoutExit(Entity.oldCar_SpeedNormalState_Acc_Stop);
            //添加眩晕状态
            Entity.oldCar_SpeedNormalState_Acc_Stop = new Car_SpeedNormalState_Acc_Stop();
            Entity.m_pStateMachine.AddNewState(Entity.oldCar_SpeedNormalState_Acc_Stop);

            //结束当前状态
            Entity.GetFSM().RemoveState(this);
        }
	}
	public override void Exit (Car_SpeedNormalState_Acc Entity)
	{
        // Runs when the state removes itself, after the new Stop has been added. That Stop reads
        // carPauseTime every frame, so it uses 2.
        MyValues.carPauseTime = 2f;
    }
	public override bool OnMessage (Car_SpeedNormalState_Acc Entity, Telegram telegram)
	{
		return false;
	}
}
