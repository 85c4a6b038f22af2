/*
 * Sun state after the Sun wins. It loops a laugh sound, moves forward at a fixed z speed of 30 and
 * plays the win frames. Once 2 seconds have passed, it sets the shared gameover flag on every
 * frame.
 */
using UnityEngine;


public class Sun_Win_State : State<Sun>
{
	private float enterTime;
	private Vector3 tempVec3;
	private static Sun_Win_State instance = null;
	public Sun_Win_State()
	{
	}
	public static Sun_Win_State Instance()
	{
		if (instance == null)
		{
			instance = new Sun_Win_State();
		}
		return instance;
	}
	
	public override void Enter (Sun Entity)
	{
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
		audio.PlayLoop((int)sound_type.sun_laugh);
		
		enterTime = Time.time;
		
		tempVec3 = Entity.GetComponent<Rigidbody>().velocity;
		tempVec3.z = 30;
		Entity.GetComponent<Rigidbody>().velocity = tempVec3;
	}
	
	public override void Execute (Sun Entity)
	{
		Entity.loopframe (Entity.winFrames);
		
		if (Time.time-enterTime > 2)
		{
			TempValue.gameover = true;
		}
	}
	
	/// <summary>
	/// Stops the loop started in Enter; without this the laugh would go on after the state is left.
	/// </summary>
	public override void Exit (Sun Entity)
	{
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
		audio.StopLoop((int)sound_type.sun_laugh);
	}
	
}
