/*
 * Keeps a list of states for one owner: adding calls Enter, removing calls Exit, and PSMUpdate
 * runs Execute on each in list order.
 */
using System.Collections.Generic;

// 并行状态机：同时运行多个状态，同一 kind 里 grade 最高的起作用（各状态自己比较 GetMaxGrade）
public class ParallelStateMachine<T>
{
	private T m_pOwner;
	private List<State<T>> m_States = new List<State<T>> ();

	public ParallelStateMachine (T owner)
	{
		m_pOwner = owner;
	}

	public void AddNewState (State<T> s)
	{
		// A state already present is neither added twice nor entered again.
		if (m_States.Contains (s))
			return;
		m_States.Add (s);
		s.Enter (m_pOwner);
	}

	public void RemoveState (State<T> s)
	{
		if (m_States.Remove (s))
			s.Exit (m_pOwner);
	}

	public void RemoveStateWithoutExit (State<T> s)
	{
		m_States.Remove (s);
	}

	public void RemoveAllStates ()
	{
		foreach (State<T> s in m_States.ToArray ())
			RemoveState (s);
	}

	public int GetMaxGrade (int kind)
	{
		// With no state of that kind, or only grades of 0 or below, the result is 0.
		int max = 0;
		foreach (State<T> s in m_States)
			if (s.kind == kind && s.grade > max)
				max = s.grade;
		return max;
	}

	public void PSMUpdate ()
	{
		// The copy lets Execute add or remove states; a state removed earlier in the same pass is
		// skipped.
		foreach (State<T> s in m_States.ToArray ())
			if (m_States.Contains (s))
				s.Execute (m_pOwner);
	}
}
