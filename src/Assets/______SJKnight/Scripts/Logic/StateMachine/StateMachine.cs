// 状态机：一个当前状态 + 一个全局状态
public class StateMachine<T>
{
	private T m_pOwner;
	private State<T> m_pCurrentState;
	private State<T> m_pGlobalState;

	public StateMachine (T owner)
	{
		m_pOwner = owner;
	}

	public void SetCurrentState (State<T> s)
	{
		// The previous state, if any, is not exited; once a state is set, use ChangeState.
		m_pCurrentState = s;
		s.Enter (m_pOwner);
	}

	public void SetGlobalStateState (State<T> s)
	{
		m_pGlobalState = s;
		s.Enter (m_pOwner);
	}

	public void SMUpdate ()
	{
		// Each update runs the global state before the current one.
		if (m_pGlobalState != null)
			m_pGlobalState.Execute (m_pOwner);
		if (m_pCurrentState != null)
			m_pCurrentState.Execute (m_pOwner);
	}

	public void ChangeState (State<T> s)
	{
		// SetCurrentState must have run first, since the old state is exited here.
		m_pCurrentState.Exit (m_pOwner);
		m_pCurrentState = s;
		m_pCurrentState.Enter (m_pOwner);
	}

	// 先交给当前状态，没处理再交给全局状态
	public bool HandleMessage (Telegram telegram)
	{
		if (m_pCurrentState != null && m_pCurrentState.OnMessage (m_pOwner, telegram))
			return true;
		if (m_pGlobalState != null && m_pGlobalState.OnMessage (m_pOwner, telegram))
			return true;
		return false;
	}
}
