/*
 * Sun state for chasing the player at close range. Enter gives a burst of topSpeedX + 6. For the
 * first 3 seconds it runs the pursuit frames at topSpeedX + 3 and plays a sound once; after that
 * it uses the normal frames at topSpeedX, each speed plus addSpeedX. If the player gets more than
 * 32 units ahead in z, control passes to Sun_TrackState.
 */
using UnityEngine;

public class Sun_RacingState : State<Sun>
{
	
	private float enterTime = 0;
	/// <summary>
	/// Filled from the rigidbody velocity in Enter and written back each frame, so x and y stay as
	/// they were at entry.
	/// </summary>
	private Vector3 tempVec3;
	private bool audioPlay = false;
	private static Sun_RacingState instance = null;
	public Sun_RacingState()
	{
	}
	public static Sun_RacingState Instance()
	{
		if (instance == null)
		{
			instance = new Sun_RacingState();
		}
		return instance;
	}
	
	public override void Enter (Sun Entity)
	{
		audioPlay = false;
		tempVec3 = Entity.transform.position;
		tempVec3 = Entity.rigidbody.velocity;
		tempVec3.z = MyValues.topSpeedX + 6;
		tempVec3.z += MyValues.addSpeedX;
		Entity.rigidbody.velocity=tempVec3;
		
		enterTime = Time.time;
	}
	
	public override void Execute (Sun Entity)
	{
		GameObject targetObj = GameObject.FindWithTag ("Player");
		
		float dis = targetObj.transform.localPosition.z - Entity.transform.position.z;
		//判断敌方距离,切换状态
		if (dis >32)
		{
			Entity.GetFSM().ChangeState(Sun_TrackState.Instance());
			return;
		}
		if (Time.time-enterTime > 16)
		{
			Entity.GetFSM().ChangeState(Sun_RacingState.Instance());
		}
		else
		{
			if(Time.time-enterTime > 3)
			{
				audioPlay = false;
				Entity.loopframe (Entity.normalFrames);
				
				tempVec3.z = MyValues.topSpeedX;
				tempVec3.z += MyValues.addSpeedX;
				Entity.rigidbody.velocity=tempVec3;
			}
			else
			{
				// Plays the pursue sound at most once per entry, and only while the Sun is on
				// screen.
				if(!audioPlay  &&  Entity.isRendering)
				{
					audioPlay = true;
					Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
					audio.PlayOneShot((int)sound_type.sun_pursue);
				}
				Entity.loopframe (Entity.trackFrames);
				
				tempVec3.z = MyValues.topSpeedX + 3;
				tempVec3.z += MyValues.addSpeedX;
				Entity.rigidbody.velocity=tempVec3;
			}
		}
	}
	
	public override void Exit (Sun Entity)
	{
	}
	
}
