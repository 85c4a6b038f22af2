/*
 * Sun state for catching up from far behind. Enter drops the Sun 150 units behind the main camera
 * in z. Execute speeds it up until the player is within 32 units, then hands over to
 * Sun_RacingState.
 */
using UnityEngine;

public class Sun_TrackState : State<Sun>
{
	private static Sun_TrackState instance = null;
	public Sun_TrackState()
	{
	}
	public static Sun_TrackState Instance()
	{
		if (instance == null)
		{
			instance = new Sun_TrackState();
		}
		return instance;
	}
	
	public override void Enter (Sun Entity)
	{
		Vector3 tempVec3 = Entity.transform.position;
		tempVec3.z = Camera.main.transform.position.z - 150;
		Entity.transform.position = tempVec3;
	}
	
	public override void Execute (Sun Entity)
	{
		Entity.loopframe (Entity.normalFrames);
		
		Vector3 tempVec3 = Entity.transform.position;
		GameObject targetObj = GameObject.FindWithTag ("Player");
		float dis = targetObj.transform.localPosition.z - Entity.transform.position.z;
		if(dis < 32)
		{
			Entity.GetFSM ().ChangeState (Sun_RacingState.Instance ());
			return;
		}
		
		//加速
		tempVec3 = Entity.rigidbody.velocity;
		// Speed grows with distance travelled and is capped at 40. For example, topSpeedX 20, dis
		// 3000, changeSceneDis 1000 and addSpeedX 2 give 20 + 5 + 3 + 2 = 30.
		tempVec3.z = MyValues.topSpeedX + 5 + TempValue.dis/MyValues.changeSceneDis;
		tempVec3.z += MyValues.addSpeedX;
		if(tempVec3.z >= 40)
		{
			tempVec3.z = 40;
		}
		Entity.GetComponent<Rigidbody>().velocity = tempVec3;
	}
	
	public override void Exit (Sun Entity)
	{
	}
	
}
