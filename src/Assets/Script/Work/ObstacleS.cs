using UnityEngine;

public class ObstacleS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Time.frameCount < 5 )
		   {return;}
		// Obstacles spawned in the first five frames notify nothing.
		MessageDispatcher.Instance().DispatchMessage(0,(int)TypeID.TYPE_CAR,(int)CarID.CarID_ObstacleS,MessageType.Msg_ObstacleS,this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
