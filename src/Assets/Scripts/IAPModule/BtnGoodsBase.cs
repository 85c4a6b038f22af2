/*
 * A base class for shop buttons. Push stores the press position on the mouse-down frame and calls
 * PushFunction. Release calls ReleaseFunction only when the pointer lifts near that position, and
 * subclasses fill in both hooks.
 */
using UnityEngine;

public class BtnGoodsBase : BtnBase {
	
	private Vector3 touchBegin;
	private Vector3 touchEnd;
	
	public GameObject button_up;
	
		
	public string good_name;
	
	public GameObject good_price;
	
	public GameObject note_price;
	public GameObject note_pay;
	public GameObject note_more;

    public note_equip note_equip;
		
	protected void BaseStart () {
		
		base.BaseStart();
	}
	
	protected void BaseUpdate () {
		
		base.BaseUpdate();
	}
	
	public override void Push()
	{
		if (Input.GetMouseButtonDown(0))
		{
			touchBegin = Input.mousePosition;
		}
		
		PushFunction();
	}
	
	public override void MoveOut()
	{
		
	}
	
	public override void Release()
	{
		if (Input.GetMouseButtonUp(0))
		{	
			touchEnd = Input.mousePosition;
			// A release 10 or more pixels from the press counts as a drag, not a tap. For example,
			// (100,200) to (100,215) is 15 pixels and is ignored.
			if (Vector3.Distance(touchEnd,touchBegin) < 10)
			{
				ReleaseFunction();
				
				button_up.transform.position = transform.position;
			}
		}
		
		
	}
	
	public virtual void PushFunction()
	{
		
	}
	
	public virtual void ReleaseFunction()
	{
		
	}
	
	public virtual void PayNote()
	{
		
	}
}
