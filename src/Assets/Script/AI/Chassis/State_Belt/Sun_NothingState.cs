/*
 * Idle Sun state with empty Enter and Exit. Each frame it clears only the z part of the velocity,
 * so the Sun keeps any x and y motion but stops advancing.
 */
using UnityEngine;

public class Sun_NothingState : State<Sun>
{
	private static Sun_NothingState instance = null;
	public Sun_NothingState()
	{
	}
	public static Sun_NothingState Instance()
	{
		if (instance == null)
		{
			instance = new Sun_NothingState();
		}
		return instance;
	}
	
	public override void Enter (Sun Entity)
	{
	}
	
	public override void Execute (Sun Entity)
	{
		Vector3 tempVec3 = Entity.transform.position;
		
		tempVec3 = Entity.rigidbody.velocity;
		tempVec3.z = 0;
		Entity.GetComponent<Rigidbody>().velocity = tempVec3;
	}
	
	public override void Exit (Sun Entity)
	{
	}
	
}
