using UnityEngine;

public class NumbersController : BaseGameEntity {
	// Use this for initialization
	public StateMachine<NumbersController> m_pStateMachine;
	public int curCount;
	void Start () {
		
		// Registers this entity under the controller type id so telegrams can reach it.
		SetID((int)TypeID.TYPE_CONTROLLER,this);//numbers entity register identified

		m_pStateMachine=new StateMachine<NumbersController>(this);
		m_pStateMachine.SetCurrentState(NumbersController_NormalState.Instance());
		curCount=0;
	}
	
	// Update is called once per frame
	void Update () {
		m_pStateMachine.SMUpdate();
	}
	public StateMachine<NumbersController> GetFSM()
	{ return m_pStateMachine; }

	/// <summary>
	/// Messages go to the state machine. It is only created in Start, so a message before Start
	/// will fail.
	/// </summary>
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
}
