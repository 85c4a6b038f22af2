/*
 * Base for the states run by StateMachine and ParallelStateMachine; OnMessage reports a message
 * unhandled unless a state overrides it.
 */
using UnityEngine;

// 状态基类：kind / grade 供并行状态机按种类取最高优先级
public abstract class State<T>
{
	public int kind;
	public int grade;

	public abstract void Enter (T entity);
	public abstract void Execute (T entity);
	public abstract void Exit (T entity);

	public virtual bool OnMessage (T entity, Telegram telegram)
	{
		return false;
	}

	// 状态里销毁物体（ItemCardImmediateBase、ItemCardStateBase）
	public static void Destroy (Object obj)
	{
		Object.Destroy (obj);
	}
}
