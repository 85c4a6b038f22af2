using UnityEngine;

public class ItemCardAddCarfly : ItemCardImmediateBase
{
	// Use this for initialization
	public int flyDistance=500;
	
	void Start ()
	{
		BaseStart();
	}
	
	// Update is called once per frame
	void Update ()
	{		
		BaseUpdate();
	}

	public override void StartWorking()
	{
		// Passes this card along with the FLY message to the car.
		MessageDispatcher.Instance().DispatchMessage(0,0,MsgSender.myCar,MessageType.FLY,this);
	}
}
