/*
 * Announces itself to the car entity with an ObstacleL message, except when started within the
 * first five frames.
 */
using UnityEngine;

public class ObstacleL : MonoBehaviour {
	void Start () {
		if(Time.frameCount < 5 )
		   {return;}
		MessageDispatcher.Instance().DispatchMessage(0,(int)TypeID.TYPE_CAR,(int)CarID.CarID_ObstacleL,MessageType.Msg_ObstacleL,this);
	}
	

	void Update () {
	
	}
}
