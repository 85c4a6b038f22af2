/*
 * Sun state used while the Sun is covered. On entry it plays a surprise sound, raises the shared
 * bossCovered flag, counts the block, stops forward z motion, and hides the child's visual and
 * colliders. Exit reverses each of those changes and clears the flag.
 */
using UnityEngine;

public class Sun_Covered_State : State<Sun>
{
	
	private float enterTime = 0;
	/// <summary>
	/// One shared instance serves every Sun, so the fields in this class are shared as well.
	/// </summary>
	private static Sun_Covered_State instance = null;
	public Sun_Covered_State()
	{
	}
	public static Sun_Covered_State Instance()
	{
		if (instance == null)
		{
			instance = new Sun_Covered_State();
		}
		return instance;
	}
	
	public override void Enter (Sun Entity)
	{
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.sun_surprise);
		TempValue.bossCovered = true;
		//增加黑板次数累加
		TempValue.blockSunTimes++;
		
		enterTime = Time.time;
		
		Vector3 tempVec3 = Entity.rigidbody.velocity;
		// topSpeedX times zero, so the z velocity becomes 0 while x and y are kept.
		tempVec3.z = MyValues.topSpeedX * 0;
		Entity.rigidbody.velocity = tempVec3;
		
		//隐藏原本
		Entity.childObject.gameObject.renderer.enabled = false;
		Entity.childObject.transform.GetChild(0).collider.enabled = false;
		Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = false;
		
		Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 31;
		
		
		
	}
	
	public override void Execute (Sun Entity)
	{
		Entity.loopframe ();
	}
	
	public override void Exit (Sun Entity)
	{
		TempValue.bossCovered = false;
		Entity.childObject.gameObject.renderer.enabled = true;
		Entity.childObject.transform.GetChild(0).collider.enabled = true;
		Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = true;
		Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 19;
		
	}
	
}
