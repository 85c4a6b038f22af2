/*
 * Two flight states for the car's acceleration machine, one entered from a chest and one entered
 * as a revive at game over, that share the same enter, execute and exit steps. Enter switches to
 * the fly animation and tells the normal-speed receiver to ignore obstacles. It then computes a
 * higher maxSpeed, disables the carrier colliders and gravity, raises the straw by 20 and starts
 * an iTween climb to y 3.5. Execute pins velocity along Z and fixes the rotation until the car has
 * gone more than distance past its start, then changes to the reduce state. Exit reverses each
 * Enter step, so a change on one side must be matched on the other.
 */
using UnityEngine;


public class Car_SpeedUpState_AccInChest : State<Car>
{
	/// <summary>
	/// Z position at Enter; Execute measures the distance travelled from it.
	/// </summary>
	private float positionStar;
	private static Car_SpeedUpState_AccInChest instance;
	
	public static Car_SpeedUpState_AccInChest Instance ()
	{
		if (instance == null) {
			instance = new Car_SpeedUpState_AccInChest ();
		}
		return instance;
	}
	/// <summary>
	/// Z distance flown before handing over to the reduce state: 500 here, and 50 in the game-over
	/// variant.
	/// </summary>
	public float distance = 500f;
	public override void Enter (Car Entity)
	{
		//change effect
		CharacterAnima ca = Entity.GetComponentInChildren<CharacterAnima> ();
		ca.SetCharacterState ((int)skeleton_animation.SJKNIGHT.FLY);
		ca.AudioDashPlay ();
		
		TempValue.flyed = true;
		TempValue.flyUsed++;
		
		positionStar = Entity.transform.position.z;
		//取消障碍物对主角的影响
		MessageDispatcher.Instance ().DispatchMessage (SendMessageType.Send_Message_Immediately, 0, (int)CarAccState.Acc_NormalSpeed, (int)CarNormalAccMsgType.BreakIntoFly, null);
		
		
		
		
		//记录下当前状态的最大速度
		Entity.maxSpeed = MyValues.speedChangeRate * Mathf.Pow (MyValues.topSpeedX + MyValues.addSpeedX - 4, 0.5f);

		{
			//将载体碰撞体禁用
			GameObject node = GameObject.FindWithTag ("ColiderBottom");
			Collider curBoxColider = node.collider;
			curBoxColider.enabled = false;

			node = GameObject.FindWithTag ("ColliderChassis");
			curBoxColider = node.collider;
			curBoxColider.enabled = false;



			node = GameObject.FindWithTag ("ColliderBody");
			curBoxColider = node.collider;
			curBoxColider.enabled = false;

			//整个碰撞体禁用
			node = GameObject.FindWithTag ("CarWhole");
			curBoxColider = node.collider;
			curBoxColider.enabled = false;

			//将秸秆上移
			GameObject strawNode = GameObject.FindWithTag ("Straw_Anim");
			strawNode.transform.localPosition = new Vector3 (
				strawNode.transform.localPosition.x,
				strawNode.transform.localPosition.y + 20f,
				strawNode.transform.localPosition.z
		);
			StrawController sc = Entity.GetComponentInChildren<StrawController> ();
			sc.setStrawCollison (false); 
			sc.setStrawInFly (true);
		}
		
		//将载体重力设为false
		Entity.rigidbody.useGravity = false;
		
		//设置载体为飞行状态
		Entity.setPrepareFly ();
		//加速到高速
		float v0 = MyValues.topSpeedX + MyValues.addSpeedX;		//初始速度
		float a = MyValues.flyCarAcceleration;		//加速度
		float vt = Entity.maxSpeed;		//目标速度
		// Time and distance follow constant acceleration from v0 to vt. For example, with v0 20,
		// vt 40 and a 10, time is 2 s and dis is 20*2 + 0.5*10*4 = 60. iTween then moves the car
		// 60 units along Z while lifting it to y 3.5, and calls SetFly when it finishes.
		float time = (vt - v0) / a;		//时间
		float dis = v0 * time + 0.5f * a * time * time;
		iTween.MoveTo (Entity.gameObject, iTween.Hash (
			"name", "carSetFly", 
			"y", 3.5, 
			"z", Entity.transform.position.z + dis, 
			"time", time, 
			"EaseType", "linear", 
			"oncomplete", "SetFly"
		));

		//将秸杆的吸铁效果去掉
		GameObject straw = GameObject.FindWithTag ("partOfMouse");
		
		// Unity defers Destroy to the end of the frame, so the straw's renderer and material are
		// still reachable after the first Destroy call.
		if (straw) {
			straw.renderer.enabled = false;
			GameObject.Destroy (straw);
			GameObject.Destroy (straw.renderer.material);
		}
		
		TempValue.inStartFly = true;
	}
	
	
	
	public override void Execute (Car Entity)
	{ 
		//改变y轴的速度
		Vector3 newVelocity = new Vector3 (0.0f, 0, Entity.maxSpeed);
		
		//给载体的额速度赋值
		Entity.rigidbody.velocity = newVelocity;
		
		//保持角度不变
		Entity.rigidbody.rotation = new Quaternion (0, 0, 1, 0);
		
		
		if ((Entity.transform.position.z - positionStar) > distance) {
			Entity.GetFSM_Acc ().ChangeState (Car_SpeedReduceState_Acc.Instance ());
		}
		
	}
	
	public override void Exit (Car Entity)
	{
		AudioSingle single = GameObject.FindWithTag ("SingleAudio").GetComponent<AudioSingle> ();
		single.StopAudio ();
		
		
		
		//将玩家动画复位
		CharacterAnima ca = Entity.GetComponentInChildren<CharacterAnima> ();
		ca.SetCharacterState ((int)skeleton_animation.SJKNIGHT.RUN);
		
		//取消iTween动画
		iTween.Stop (Entity.gameObject);

		//将障碍物对主角的影响取消
		MessageDispatcher.Instance ().DispatchMessage (SendMessageType.Send_Message_Immediately, 0, (int)CarAccState.Acc_NormalSpeed, (int)CarNormalAccMsgType.BreakOutFly, null);
		
		//恢复重力
		Entity.rigidbody.useGravity = true;
		
		{
			//将载体碰撞体复位
			GameObject node = GameObject.FindWithTag ("ColiderBottom");
			Collider curBoxColider = node.collider;
			curBoxColider.enabled = true;
			
			node = GameObject.FindWithTag ("ColliderChassis");
			curBoxColider = node.collider;
			curBoxColider.enabled = true;
			
			node = GameObject.FindWithTag ("ColliderBody");
			curBoxColider = node.collider;
			curBoxColider.enabled = true;

			//整个碰撞体开
			node = GameObject.FindWithTag ("CarWhole");
			curBoxColider = node.collider;
			curBoxColider.enabled = true;

			//将秸秆下移
			GameObject strawNode = GameObject.FindWithTag ("Straw_Anim");
			// Subtracts the 20 added in Enter; the two amounts must stay equal or the straw's
			// position shifts with each flight.
			strawNode.transform.localPosition = new Vector3 (
				strawNode.transform.localPosition.x,
				strawNode.transform.localPosition.y - 20f,
				strawNode.transform.localPosition.z
			);
			Entity.flyAnim.renderer.enabled = false;
			GameObject flyAnim = GameObject.FindWithTag ("StrawFlyAnim");
			flyAnim.renderer.enabled = false;
			StrawController sc = Entity.GetComponentInChildren<StrawController> ();
			sc.setStrawInFly (false);
			sc.setStrawCollison (true); 
		}

		Entity.flyWheelL.renderer.enabled = false;
		Entity.flyWheelR.renderer.enabled = false;
		// inStartFly is true only between this state's Enter and Exit.
		TempValue.inStartFly = false;
	}	
	
	public override bool OnMessage (Car Entity, Telegram telegram)
	{
		return false;
	}
	
}


public class Car_SpeedUpState_AccInGameover : State<Car>
{
	private float positionStar;
	
	private static Car_SpeedUpState_AccInGameover instance;
	
	public static Car_SpeedUpState_AccInGameover Instance ()
	{
		if (instance == null) {
			instance = new Car_SpeedUpState_AccInGameover ();
		}
		return instance;
	}
	public float distance = 50f;
	public override void Enter (Car Entity)
	{
		
		//change effect
		CharacterAnima ca = Entity.GetComponentInChildren<CharacterAnima> ();
		ca.SetCharacterState ((int)skeleton_animation.SJKNIGHT.FLY);
		ca.AudioDashPlay ();
		
		
		// timlyRevive is true only while this revive flight runs; Exit clears it and counts the
		// revive.
		TempValue.timlyRevive = true;
		
		TempValue.flyed = true;
		TempValue.flyUsed++;
		
		positionStar = Entity.transform.position.z;
		//取消障碍物对主角的影响
		MessageDispatcher.Instance ().DispatchMessage (SendMessageType.Send_Message_Immediately, 0, (int)CarAccState.Acc_NormalSpeed, (int)CarNormalAccMsgType.BreakIntoFly, null);
		
		
		//记录下当前状态的最大速度
		Entity.maxSpeed = MyValues.speedChangeRate * Mathf.Pow (MyValues.topSpeedX + MyValues.addSpeedX - 4, 0.5f);

		{
			//将载体碰撞体禁用
			GameObject node = GameObject.FindWithTag ("ColiderBottom");
			Collider curBoxColider = node.collider;
			curBoxColider.enabled = false;

			node = GameObject.FindWithTag ("ColliderChassis");
			curBoxColider = node.collider;
			curBoxColider.enabled = false;

			node = GameObject.FindWithTag ("ColliderBody");
			curBoxColider = node.collider;
			curBoxColider.enabled = false;

			//整个碰撞体禁用
			node = GameObject.FindWithTag ("CarWhole");
			curBoxColider = node.collider;
			curBoxColider.enabled = false;

			//将秸秆上移
			GameObject strawNode = GameObject.FindWithTag ("Straw_Anim");
			strawNode.transform.localPosition = new Vector3 (
				strawNode.transform.localPosition.x,
				strawNode.transform.localPosition.y + 20f,
				strawNode.transform.localPosition.z
			);
			StrawController sc = Entity.GetComponentInChildren<StrawController> ();
			sc.setStrawCollison (false); 
			sc.setStrawInFly (true);
		}
		
		//将载体重力设为false
		Entity.rigidbody.useGravity = false;
		
		//设置载体为飞行状态
		Entity.setPrepareFly ();
		//加速到高速
		float v0 = MyValues.topSpeedX + MyValues.addSpeedX;     //初始速度
		float a = MyValues.flyCarAcceleration;        //加速度
		float vt = Entity.maxSpeed;     //目标速度
		float time = (vt - v0) / a;     //时间
		float dis = v0 * time + 0.5f * a * time * time;
		iTween.MoveTo (Entity.gameObject, iTween.Hash (
			"name", "carSetFly", 
			"y",3.5, 
			"z",Entity.transform.position.z + dis, 
			"time",time, 
			"EaseType","linear", 
			"oncomplete","SetFly"
		));
		
		//将秸杆的吸铁效果去掉
		GameObject straw = GameObject.FindWithTag ("partOfMouse");
		
		if (straw) {
			straw.renderer.enabled = false;
			GameObject.Destroy (straw);
			GameObject.Destroy (straw.renderer.material);
		}
		
		TempValue.inStartFly = true;

	}
	
	
	
	public override void Execute (Car Entity)
	{ 
		//改变y轴的速度
		Vector3 newVelocity = new Vector3 (0.0f, 0, Entity.maxSpeed);
		
		//给载体的额速度赋值
		Entity.rigidbody.velocity = newVelocity;
		
		//保持角度不变
		Entity.rigidbody.rotation = new Quaternion (0, 0, 1, 0);
		
		
		if ((Entity.transform.position.z - positionStar) > distance) {
			Entity.GetFSM_Acc ().ChangeState (Car_SpeedReduceState_Acc.Instance ());
		}
		
	}
	
	public override void Exit (Car Entity)
	{
		AudioSingle single = GameObject.FindWithTag ("SingleAudio").GetComponent<AudioSingle> ();
		single.StopAudio ();
		
		TempValue.timlyRevive = false;
		TempValue.ReviveCount++;
		
		
		//将玩家动画复位
		CharacterAnima ca = Entity.GetComponentInChildren<CharacterAnima> ();
		ca.SetCharacterState ((int)skeleton_animation.SJKNIGHT.RUN);
		
		//取消iTween动画
		iTween.Stop (Entity.gameObject);
		
		//将障碍物对主角的影响取消
		MessageDispatcher.Instance ().DispatchMessage (SendMessageType.Send_Message_Immediately, 0, (int)CarAccState.Acc_NormalSpeed, (int)CarNormalAccMsgType.BreakOutFly, null);
		
		//恢复重力
		Entity.rigidbody.useGravity = true;
		
		{
			//将载体碰撞体复位
			GameObject node = GameObject.FindWithTag ("ColiderBottom");
			Collider curBoxColider = node.collider;
			curBoxColider.enabled = true;
			
			node = GameObject.FindWithTag ("ColliderChassis");
			curBoxColider = node.collider;
			curBoxColider.enabled = true;
			
			node = GameObject.FindWithTag ("ColliderBody");
			curBoxColider = node.collider;
			curBoxColider.enabled = true;

			//整个碰撞体开
			node = GameObject.FindWithTag ("CarWhole");
			curBoxColider = node.collider;
			curBoxColider.enabled = true;

			//将秸秆下移
			GameObject strawNode = GameObject.FindWithTag ("Straw_Anim");
			strawNode.transform.localPosition = new Vector3 (
				strawNode.transform.localPosition.x,
				strawNode.transform.localPosition.y - 20f,
				strawNode.transform.localPosition.z
			);
			Entity.flyAnim.renderer.enabled = false;
			GameObject flyAnim = GameObject.FindWithTag ("StrawFlyAnim");
			flyAnim.renderer.enabled = false;
			StrawController sc = Entity.GetComponentInChildren<StrawController> ();
			sc.setStrawInFly (false);
			sc.setStrawCollison (true); 
		}		

		Entity.flyWheelL.renderer.enabled = false;
		Entity.flyWheelR.renderer.enabled = false;
		
		TempValue.willOverTime = -1f;
		
		resestBoss ();
		
		TempValue.inStartFly = false;
	}
	
	public override bool OnMessage (Car Entity, Telegram telegram)
	{
		return false;
	}
	
	/// <summary>
	/// Chooses the boss by TempValue.curLandsType 0 to 3 and calls setTrack(true) on it; any other
	/// value does nothing.
	/// </summary>
	private void resestBoss ()
	{
		switch (TempValue.curLandsType) {
		case 0:
			GameObject node = GameObject.FindWithTag ("Sun");
			Sun boss = node.GetComponent<Sun> ();
			boss.setTrack (true);
			break;
			
		case 1:
			node = GameObject.FindWithTag ("NightFrost");
			NightFrost boss2 = node.GetComponent<NightFrost> ();
			boss2.setTrack (true);
			break;
			
		case 2:
			node = GameObject.FindWithTag ("GroundPig");
			GroundPig boss3 = node.GetComponent<GroundPig> ();
			boss3.setTrack (true);
			break;
			
		case 3:
			node = GameObject.FindWithTag ("RainCloud");
			RainBoss boss4 = node.GetComponent<RainBoss> ();
			boss4.setTrack (true);
			break;
			
		default:
			break;
		}
	}
}
