/*
 * Empty global state for NumbersController, kept as one shared instance. It does nothing on enter,
 * execute or exit and reports every message unhandled.
 */
using UnityEngine;

public class NumbersController_GloballState : State<NumbersController> {
	static private NumbersController_GloballState instance;
	
	static public NumbersController_GloballState Instance()
	{
		if(instance==null) instance=new NumbersController_GloballState();
		return instance;
	}
	public override void Enter(NumbersController Entity)
	{
		
	}
	
	public override void Execute(NumbersController Entity)
	{
		
	}
	
	public override void Exit(NumbersController Entity)
	{
		
	}
	
	public override bool OnMessage(NumbersController Entity,Telegram telegram)
	{
		return false;
	}
}
