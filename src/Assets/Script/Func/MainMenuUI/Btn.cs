/*
 * Gives a textured button a message-driven state machine. In the normal state it shows btn. A
 * click message calls BtnPushFunc and moves to the push state, which shows pushBtn. An OK message
 * calls BtnFunc and returns to normal, and a cancel message returns to normal without an action.
 * The global state switches to a disabled state on message 3 and back to normal on message 4.
 * Subclasses override BtnFunc and BtnPushFunc. Each state is a lazily created singleton shared by
 * every button, so states keep no data of their own.
 */
using UnityEngine;

public class Btn :BaseGameEntity {
	public Texture btn;
	public Texture pushBtn;
	public StateMachine<Btn> m_pStateMachine;

	/// <summary>
	/// Must run before any telegram arrives; until then m_pStateMachine is null and HandleMessage
	/// would throw a NullReferenceException.
	/// </summary>
	public void setStateMachine()
	{
		m_pStateMachine=new StateMachine<Btn>(this);
		m_pStateMachine.SetCurrentState(Btn_NormalState.Instance ( ));
		m_pStateMachine.SetGlobalStateState(Btn_GloballState.Instance ( ));
	}
	public StateMachine<Btn>GetFSM()
	{
		return m_pStateMachine;
	}
	public virtual void BtnFunc()
	{
		
	}
	public virtual void BtnPushFunc()
	{
		
	}

	/// <summary>
	/// Forwards every telegram to the state machine and returns its result.
	/// </summary>
	public  override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
}

public class Btn_GloballState : State<Btn>{
	private static Btn_GloballState instance;
	public static Btn_GloballState Instance ()
	{
		if(instance == null)
			instance = new Btn_GloballState ();
		return instance ;
	}

	public override void Enter (Btn Entity)
	{
	}
	public override void Execute (Btn Entity)
	{
	}
	public override void Exit (Btn Entity)
	{
	}

	/// <summary>
	/// Returns true for every telegram, including ones other than 3 and 4.
	/// </summary>
	public override bool OnMessage (Btn Entity, Telegram telegram)
	{
		if(telegram.Msg==3)
		{
			Entity.GetFSM().ChangeState(Btn_DisableState.Instance());
		}else if(telegram.Msg==4)
		{
			Entity.GetFSM().ChangeState(Btn_NormalState.Instance());
		}
		return true;
	}

}
public class Btn_NormalState : State<Btn>{
	private static Btn_NormalState instance;
	public static Btn_NormalState Instance ()
	{
		if(instance == null)
			instance = new Btn_NormalState ();
		return instance ;
	}

	public override void Enter (Btn Entity)
	{
		// Checks the renderer because a button without one can still use the state machine.
		if(Entity.renderer)
		{
			Entity.renderer.material.mainTexture = Entity.btn;
		}
	}
	public override void Execute (Btn Entity)
	{
	}
	public override void Exit (Btn Entity)
	{
	}
	
	public override bool OnMessage (Btn Entity, Telegram telegram)
	{
		// BtnPushFunc runs before the state change, so it runs while the normal texture is still
		// set; Btn_PushState.Enter then swaps in pushBtn.
		if(telegram.Msg==(int)MSG.MSG_BTN_CLICK)
		{
			Entity.BtnPushFunc();
			
			Entity.GetFSM().ChangeState(Btn_PushState.Instance());
		}
		return false;
	}
}
public class Btn_PushState : State<Btn>{
	private static Btn_PushState instance;
	public static Btn_PushState Instance ()
	{
		if(instance == null)
			instance = new Btn_PushState ();
		return instance ;
	}
	
	public override void Enter (Btn Entity)
	{
		if(Entity.renderer)
		{
			Entity.renderer.material.mainTexture = Entity.pushBtn;
		}
	}
	public override void Execute (Btn Entity)
	{
	}
	public override void Exit (Btn Entity)
	{
	}
	
	/// <summary>
	/// Any other message leaves the button in the pushed state with the pushBtn texture.
	/// </summary>
	public override bool OnMessage (Btn Entity, Telegram telegram)
	{
		if(telegram.Msg==(int)MSG.MSG_BTNPUSH_OK)
		{
			Entity.BtnFunc();
			
			Entity.GetFSM().ChangeState(Btn_NormalState.Instance());
		}else if(telegram.Msg==(int)MSG.MSG_BTNPUSH_CANCLE)
		{
			Entity.GetFSM().ChangeState(Btn_NormalState.Instance());
		}
		return false;
	}
}

public class Btn_DisableState : State<Btn>{
	private static Btn_DisableState instance;
	public static Btn_DisableState Instance ()
	{
		if(instance == null)
			instance = new Btn_DisableState ();
		return instance ;
	}
	
	public override void Enter (Btn Entity)
	{
	}
	public override void Execute (Btn Entity)
	{
	}
	public override void Exit (Btn Entity)
	{
	}
	
	/// <summary>
	/// The disabled state's own handler ignores every message, so clicks have no effect until
	/// message 4 restores the normal state.
	/// </summary>
	public override bool OnMessage (Btn Entity, Telegram telegram)
	{
		return false;
	}
}
