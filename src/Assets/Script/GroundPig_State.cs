/*
 * Provides the GroundPig states as lazily created singletons, so any fields they hold, such as the
 * racing enter time, are shared by every pig that uses them. Track chases from behind at a speed
 * that grows with TempValue.dis. Racing runs a roar-then-match pace cycle near the player. Nothing
 * stops z motion, and covered turns the pig into a falling solid body until Exit restores it.
 */
using UnityEngine;

public class GroundPig_TrackState : State<GroundPig>
{
	static GroundPig_TrackState instance;
	
	public static GroundPig_TrackState Instance()
	{
		if(instance == null) {
			instance = new GroundPig_TrackState();
		}
		return instance;
	}
	
	public override void Enter(GroundPig Entity)
	{
		Vector3 pos = Entity.transform.position;
		// Entering the track state puts the pig 150 units behind the camera in z.
		pos.z = Camera.main.transform.position.z - 150f;
		Entity.transform.position = pos;
	}
	
	public override void Execute(GroundPig Entity)
	{
		Entity.collectCorn();
		Entity.loopframe(Entity.normalFrames);
		Vector3 lpos = Entity.transform.position;
		GameObject obj2 = GameObject.FindWithTag("Player");
		float dis = obj2.transform.localPosition.z - Entity.transform.position.z;
		// The pig switches to racing when less than 32 units behind the player; racing switches
		// back above 32.
		if(dis < 32) {
			//抓紧
			Entity.GetFSM().ChangeState(GroundPig_RacingState.Instance());
			return;
		}
		lpos = Entity.rigidbody.velocity;
		// Speed is topSpeedX + 5 + dis / changeSceneDis + addSpeedX, capped at 40. For example, 20
		// + 5 + 300/100 + 0 = 28.
		lpos.z =  MyValues.topSpeedX + 5f + TempValue.dis / MyValues.changeSceneDis;
		lpos.z += MyValues.addSpeedX;
		if(lpos.z >= 40) {
			lpos.z = 40;
		}
		Entity.rigidbody.velocity = lpos;
		
	}
	
	public override void Exit(GroundPig Entity)
	{
		GameObject pigCollider = GameObject.FindWithTag("PigCollider");
		pigCollider.collider.enabled = false;
		Entity.childObject.renderer.enabled = false;
	}
}

public class GroundPig_RacingState : State<GroundPig>
{
	float enterTime;
	Vector3 tempVec3;
	bool audioPlay = false;
	
	static GroundPig_RacingState instance;
	public static GroundPig_RacingState Instance()
	{
		if(instance == null) {
			instance = new GroundPig_RacingState();
		}
		return instance;
	}
	
	public override void Enter(GroundPig Entity)
	{
		audioPlay = false;

		tempVec3 = Entity.transform.position;
		// tempVec3 keeps the entry velocity's x and y, which Execute writes back on every frame
		// along with a new z.
		tempVec3 = Entity.rigidbody.velocity;
		tempVec3.z = MyValues.topSpeedX + 6f;
		tempVec3.z += MyValues.addSpeedX;
		Entity.rigidbody.velocity = tempVec3;
		
		enterTime = Time.time;
	}
	
	public override void Execute(GroundPig Entity)
	{
		Entity.collectCorn();
		GameObject obj2 = GameObject.FindWithTag("Player");
		float dis = obj2.transform.localPosition.z - Entity.transform.position.z;
		if(dis > 32) {
			Entity.GetFSM().ChangeState(GroundPig_TrackState.Instance());
			return;
		}
		// After 16 s in this state, it requests a change to this same state.
		if(Time.time - enterTime > 16) {
			Entity.GetFSM().ChangeState(Instance());
			return;
		}
		else if(Time.time - enterTime > 3) {//一次吼叫时间
			audioPlay = false;
			Entity.loopframe(Entity.normalFrames);
			tempVec3.z = MyValues.topSpeedX;
			tempVec3.z += MyValues.addSpeedX;
			Entity.rigidbody.velocity = tempVec3;
		}
		else {
			// In the first 3 s it roars once, only while visible, and shows the track frames at 3
			// units/s above base speed.
			if(!audioPlay && Entity.isRendering) {
				audioPlay = true;
				Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				audio.PlayOneShot((int)sound_type.hog_pursue);
			}
			Entity.loopframe(Entity.trackFrames);
			tempVec3.z = MyValues.topSpeedX + 3;
			tempVec3.z += MyValues.addSpeedX;
			Entity.rigidbody.velocity = tempVec3;
		}
		
	}
	
	public override void Exit(GroundPig Entity)
	{
		GameObject pigCollider = GameObject.FindWithTag("PigCollider");
		pigCollider.collider.enabled = false;
		Entity.childObject.renderer.enabled = false;
	}
}

public class GroundPig_NothingState : State<GroundPig>
{
	static GroundPig_NothingState instance;
	
	public static GroundPig_NothingState Instance()
	{
		if(instance == null) {
			instance = new GroundPig_NothingState();
		}
		return instance;
	}
	
	public override void Enter(GroundPig Entity)
	{
	}
	
	public override void Execute(GroundPig Entity)
	{
		Vector3 lpos = Entity.transform.position;
		lpos = Entity.rigidbody.velocity;
		// Stops forward motion on every frame but leaves the x and y velocity as they are.
		lpos.z = 0f;
		Entity.rigidbody.velocity = lpos;
	}
	
	public override void Exit(GroundPig Entity)
	{
		
	}
}

public class GroundPig_Covered_State : State<GroundPig>
{
	static GroundPig_Covered_State instance;
	float enterTime;
	
	public static GroundPig_Covered_State Instance()
	{
		if(instance == null) {
			instance = new GroundPig_Covered_State();
		}
		return instance;
	}
	
	public override void Enter(GroundPig Entity)
	{
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.hog_surprise);
		
		// Raises bossCovered and sets hitPig, which makes GroundPig.Update skip firing and
		// camera-height pinning.
		TempValue.bossCovered = true;
		//判断碰撞的标志位
		Entity.hitPig = true;	
		Entity.pigCollider.collider.isTrigger = false;//设置碰撞体的碰撞状态
		// With only X position and Y/Z rotation frozen, the pig can drop and tip about X once
		// LoopCoverFrame turns gravity on.
		Entity.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		enterTime = Time.time;
		// index and dTime are reset so the cover animation starts at frame 0 with a fresh
		// accumulator.
		Entity.index = 0;
		Entity.dTime = 0;
		
		Vector3 lpos = Entity.rigidbody.velocity;
		lpos.z = MyValues.topSpeedX * 0;
		Entity.rigidbody.velocity = lpos;
		
		// The child is hidden, its colliders are disabled and moved to layer 31; Exit restores
		// them and sets layer 19.
		Entity.childObject.gameObject.renderer.enabled = false;
		Entity.childObject.transform.GetChild(0).collider.enabled = false;//强制改变shotCai的collider
		Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = false;
		Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 31;
	}
	
	public override void Execute(GroundPig Entity)
	{
		Entity.LoopCoverFrame();
	}
	
	public override void Exit(GroundPig Entity)
	{
		TempValue.bossCovered = false;
		//判断碰撞的标志位
		Entity.hitPig = false;
		Entity.pigCollider.collider.isTrigger = true;//设置碰撞体的碰撞状态
		// Restores the stored start rotation, freezes all rotation again, and zeroes the fall
		// speed with gravity off so the pig returns to camera height.
		Entity.rigidbody.rotation = Entity.pigPose;
		Entity.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX;
		Vector3 lpos = Entity.rigidbody.velocity;
		lpos.y = 0f;
		Entity.rigidbody.velocity = lpos;
		Entity.rigidbody.useGravity = false;
		Entity.childObject.gameObject.renderer.enabled = true;
		Entity.childObject.transform.GetChild(0).collider.enabled = true;//强制改变shotCai的collider
		Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = true;
		Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 19;
	}
}
