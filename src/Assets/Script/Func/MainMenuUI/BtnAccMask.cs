/*
 * Drives the dash meter through the material's _Progress shader value using a state machine.
 * Counting hides the dash button and fills progress from 0 to 1 over MyValues.accTime. Ready shows
 * the button and waits for MSG_SPEED_UP. SpeedUp hides the button and drains progress to 0 over
 * the dash time, then sends MSG_SPEED_DOWN to ID_MAIN and moves to SpeedReduce, which waits for
 * CarFlyRecover before counting again. The global state restarts counting on MSG_READY when the
 * meter is not full, and on MSG_MIDEND when an object tagged AccMaskShow exists. State singletons
 * keep their timers, so one mask at a time is assumed.
 */
using UnityEngine;

public class BtnAccMask : BaseGameEntity
{
	private StateMachine<BtnAccMask> m_pStateMachine;
	public float progress;

	// Use this for initialization
	void Start () {
		// Registers under ID_ACCMASK, the ID that BtnAcc sends MSG_MID_READY to.
		SetID((int)global::ID.ID_ACCMASK, this);
		m_pStateMachine=new StateMachine<BtnAccMask>(this);
		m_pStateMachine.SetCurrentState(BtnAccMask_CountingState.Instance ( ));
		m_pStateMachine.SetGlobalStateState(BtnAccMask_GloballState.Instance ( ));
	}
	
	// Update is called once per frame
	void Update () {
		// 控制计数时间
		m_pStateMachine.SMUpdate(); 
	}
	public StateMachine<BtnAccMask>GetFSM()
	{
		return m_pStateMachine;
	}
	public  override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}

	/// <summary>
	/// Writes the value to the material's _Progress float; progress itself is kept in the public
	/// field by the states.
	/// </summary>
	public void SetProgress(float progress) {
		this.renderer.material.SetFloat("_Progress", progress);
	}
}

public class BtnAccMask_GloballState : State<BtnAccMask>{
	private static BtnAccMask_GloballState instance;
	public static BtnAccMask_GloballState Instance ()
	{
		if(instance == null)
			instance = new BtnAccMask_GloballState ();
		return instance ;
	}

	public override void Enter (BtnAccMask Entity)
	{
	}
	public override void Execute (BtnAccMask Entity)
	{
	}
	public override void Exit (BtnAccMask Entity)
	{
	}

	public override bool OnMessage (BtnAccMask Entity, Telegram telegram)
	{
		// MSG_READY with a full meter does nothing, so a charged dash is not thrown away.
		if(telegram.Msg==(int)MSG.MSG_READY){
			if (Entity.progress>=1){
			}else{
				Entity.GetFSM().ChangeState(BtnAccMask_CountingState.Instance());
			}
		}else if(telegram.Msg==(int)MSG.MSG_MIDEND ){ //初始化状态机
			// The AccMaskShow tag lets Counting's Enter start the meter part-filled.
			GameObject obj = GameObject.FindWithTag("AccMaskShow");
			if(obj){
				Entity.GetFSM().ChangeState(BtnAccMask_CountingState.Instance());
			}
		}
		return true;
	}
}

public class BtnAccMask_CountingState : State<BtnAccMask>{
	private static BtnAccMask_CountingState instance;
	private float enterTime;

	public static BtnAccMask_CountingState Instance ()
	{
		if(instance == null)
			instance = new BtnAccMask_CountingState ();
		return instance ;
	}
	
	public override void Enter (BtnAccMask Entity)
	{
		// The object tagged BtnAcc must exist here, or GetComponent runs on null.
		GameObject btnAccObj = GameObject.FindWithTag("BtnAcc");
		BtnAcc btnAcc=btnAccObj.GetComponent<BtnAcc>();
		btnAcc.Hide();

		GameObject gameObj=GameObject.FindWithTag("AccMaskShow");
		// The tag is cleared so the head start is given once. enterTime is pushed back by 70% of
		// accTime: with accTime 10, enterTime is now minus 7, so progress starts at 0.7.
		if(gameObj){
			gameObj.tag=string.Empty;
			enterTime = Time.time - MyValues.accTime * 0.7f;
		}else{
			enterTime = Time.time;
		}
	}

	public override void Execute (BtnAccMask Entity)
	{
		// During a mid scene or start fly, enterTime follows the clock each frame, holding
		// progress at 0 and dropping any head start.
		if(TempValue.inMidScene || TempValue.inStartFly){
			enterTime=Time.time;
		}
		// With accTime 10, 4 s after entry the progress is 0.4.
		Entity.progress = (Time.time - enterTime) / MyValues.accTime;
		
		if (Entity.progress >= 1)
		{
			Entity.progress = 1;
			Entity.GetFSM().ChangeState(BtnAccMask_ReadyState.Instance());
		}
		// fillSpeedUp is used up here and fills the meter at once. The else branch still pushes
		// the progress, clamped to 1 if it was reached naturally.
		if(TempValue.fillSpeedUp){
			TempValue.fillSpeedUp=false;
			Entity.progress=1;
			Entity.SetProgress(Entity.progress);
			Entity.GetFSM().ChangeState(BtnAccMask_ReadyState.Instance());
		}else{
			Entity.SetProgress(Entity.progress);
		}
	}

	public override void Exit (BtnAccMask Entity)
	{
	}
	
	public override bool OnMessage (BtnAccMask Entity, Telegram telegram)
	{
		return false;
	}
}

public class BtnAccMask_ReadyState : State<BtnAccMask>{
	private static BtnAccMask_ReadyState instance;
	private GameObject carGameObject;

	public static BtnAccMask_ReadyState Instance ()
	{
		if(instance == null)
			instance = new BtnAccMask_ReadyState ();
		return instance ;
	}
	
	public override void Enter (BtnAccMask Entity)
	{
		GameObject btnAccObj = GameObject.FindWithTag("BtnAcc");
		BtnAcc btnAcc=btnAccObj.GetComponent<BtnAcc>();
		btnAcc.Show();
	}
	
	public override void Execute (BtnAccMask Entity)
	{
		// A fillSpeedUp set while already full is cleared so it does not carry into the next
		// count.
		if(TempValue.fillSpeedUp){
			TempValue.fillSpeedUp=false;
		}
	}

	public override void Exit (BtnAccMask Entity)
	{
	}

	public override bool OnMessage (BtnAccMask Entity, Telegram telegram)
	{
		if (telegram.Msg==(int)MSG.MSG_SPEED_UP){
			Entity.GetFSM().ChangeState(BtnAccMask_SpeedUpState.Instance());
		}
		return false;
	}
}

public class BtnAccMask_SpeedUpState : State<BtnAccMask>{
	private static BtnAccMask_SpeedUpState instance;
	private float enterTime;
	private float nowAccOverTime;
	private GameObject propertyObj;

	public static BtnAccMask_SpeedUpState Instance ()
	{
		if(instance == null)
			instance = new BtnAccMask_SpeedUpState ();
		return instance ;
	}
	
	public override void Enter (BtnAccMask Entity)
	{
		// The dash time grows with the skills_DashMode level stored in PlayerPrefs, defaulting to
		// 0. It is then scaled by PropertyAppend.append_flytime when that object exists. For
		// example, accOverTime 5 at level 2 with a factor of 1.5 gives 10.5 s.
		nowAccOverTime=MyValues.accOverTime+PlayerPrefs.GetInt("skills_DashMode",0); //每个等级能多加1秒
		
		//修改时间。
		propertyObj=GameObject.FindWithTag("PropertyAppend");
		if(propertyObj){
			PropertyAppend property=propertyObj.GetComponent<PropertyAppend>();
			nowAccOverTime*=property.append_flytime;
		}
		
		GameObject btnAccObj = GameObject.FindWithTag("BtnAcc");
		BtnAcc btnAcc=btnAccObj.GetComponent<BtnAcc>();
		btnAcc.Hide();
		enterTime = Time.time;
	}
	
	public override void Execute (BtnAccMask Entity)
	{
		// With 10.5 s of dash time, progress is 0.5 after 5.25 s.
		Entity.progress = 1 - (Time.time - enterTime)  / nowAccOverTime; //几秒内读完
		if (Entity.progress<=0){
			Entity.progress = 0;
			// The state changes on the same frame, so MSG_SPEED_DOWN is sent once per dash.
			MessageDispatcher.Instance ( ).DispatchMessage (0, Entity.ID (), (int)ID.ID_MAIN, (int)MSG.MSG_SPEED_DOWN, Entity);
			Entity.GetFSM().ChangeState(BtnAccMask_SpeedReduceState.Instance());
		}			
		Entity.SetProgress(Entity.progress);
	}
	
	public override void Exit (BtnAccMask Entity)
	{
	}
	
	public override bool OnMessage (BtnAccMask Entity, Telegram telegram)
	{
		// MSG_MIDEND during a dash goes straight to counting, skipping SpeedReduce and the
		// MSG_SPEED_DOWN message.
		if(telegram.Msg==(int)MSG.MSG_MIDEND){
			Entity.GetFSM().ChangeState(BtnAccMask_CountingState.Instance());
		}
		return false;
	}
}

public class BtnAccMask_SpeedReduceState : State<BtnAccMask>{
	private static BtnAccMask_SpeedReduceState instance;

	public static BtnAccMask_SpeedReduceState Instance ()
	{
		if(instance == null)
			instance = new BtnAccMask_SpeedReduceState ();
		return instance ;
	}
	
	public override void Enter (BtnAccMask Entity)
	{
	}
	
	public override void Execute (BtnAccMask Entity)
	{
	}
	
	public override void Exit (BtnAccMask Entity)
	{
	}
	
	public override bool OnMessage (BtnAccMask Entity, Telegram telegram)
	{
		// Until CarFlyRecover arrives, the meter stays at 0 and nothing runs per frame.
		if(telegram.Msg==MsgReceiver.CarFlyRecover){ //车减速结束，重新计时
			Entity.GetFSM().ChangeState(BtnAccMask_CountingState.Instance());
		}
		return false;
	}
}
