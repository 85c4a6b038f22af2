/*
 * Drags a camera up and down with a small state machine that Update ticks once per frame. Start
 * places the camera and enters the shared Moving_State instance. While the mouse is held inside a
 * screen band, Moving_State moves the camera by a signed drag speed. On release the camera coasts
 * while that speed decays, then eases back inside its scroll range. Stop_State returns to
 * Moving_State after 0.1 seconds, and all input is ignored while TempValue.staticShopView is set.
 */
using UnityEngine;


public class TouchMove : MonoBehaviour {

	/// <summary>
	/// Created in Start, so GetFSM returns null before Start runs.
	/// </summary>
	public StateMachine<TouchMove>	m_pStateMachine = null;

	/// <summary>
	/// One static instance serves every TouchMove. Enter recopies the camera and limits, but
	/// yVelocity and the drag fields keep their values between entries.
	/// </summary>
	public class Moving_State : State<TouchMove> {

		private UnityEngine.Camera		ScrollView;
		public float yVelocity = 0.0F;
		public float smoothTime = 0.2F;

		private float	viewMin;
		private float	viewMax;
		/// <summary>
		/// Enter overwrites this with the entity's viewLimit, so the initializer only holds before
		/// the first Enter.
		/// </summary>
		public float	viewlimit = -(22.0f);		

		private float touchDeltaPositionY;
		/// <summary>
		/// Signed scroll speed. A positive finger delta makes it negative, so the camera moves
		/// opposite to the finger. A downward drag keeps its peak: deltas -5 then -2 give 5 then 5.
		/// An upward drag follows the latest delta: 4 then 2 give -4 then -2.
		/// </summary>
		private float maxY;
		private float targetY;
		private float newPositionY;
		private float oldPositionY;
		
		private static Moving_State	instance = null;
		
		public static Moving_State Instance() {
			if (null == instance) {
				instance = new Moving_State();
			}
			return instance;
		}
		
		/// <summary>
		/// Zeroing maxY here cancels any coasting left over from an earlier drag.
		/// </summary>
		public override void Enter( TouchMove Entity ) {
			ScrollView		= Entity.ScrollView;
			viewlimit		= Entity.viewLimit;
			
			maxY = 0;		

			targetY = 0;	
			
			viewMax = Entity.viewMax;
			viewMin = Entity.viewMin;
		}
		
		public override void Execute( TouchMove Entity ) {
			if (TempValue.staticShopView == false)
			{
				movebegin();
			}
			else
			{
			}
		}
		
		public override void Exit( TouchMove Entity ) {
		}

		public void movebegin()
		{
			if (Input.GetMouseButtonDown(0))
			{
				// Resetting the reference on the press frame makes the first held frame's delta
				// zero instead of a jump from where the last drag ended.
				oldPositionY = Input.mousePosition.y;
			}
			if (Input.GetMouseButton(0))
			{
				// offset from the middle of the screen
				if (Input.mousePosition.x - Screen.width*0.5f >=viewMin)
				{
					if (Input.mousePosition.x - Screen.width*0.5f <=viewMax)
					{
						if (Input.mousePosition.y >=50)
						{
							if (Input.mousePosition.y <=470)
							{
								float tempdeltaY = Input.mousePosition.y - oldPositionY;
								oldPositionY = Input.mousePosition.y;
								touchDeltaPositionY = tempdeltaY;
								maxY = Mathf.Max(maxY, Mathf.Abs(touchDeltaPositionY));
						
								if (touchDeltaPositionY > 0)
								{
									maxY = -(maxY);
								}
								// Inside [-45, -19] the camera moves by maxY*deltaTime*0.3. For
								// example, maxY -20 at deltaTime 0.016 gives -0.096 units.
								if (ScrollView.transform.position.y >=-45)
								{
									if (ScrollView.transform.position.y <=-19)
									{
										ScrollView.transform.Translate(0, maxY * Time.deltaTime * 0.3f, 0, Space.World);
									}
								}
								
								// These two checks read the position after the first move. At or
								// above -19 only downward steps apply, and at or below -45 only
								// upward ones.
								if (ScrollView.transform.position.y >=-19)
								{
									if (maxY <0)
									{
										ScrollView.transform.Translate(0, maxY * Time.deltaTime * 0.3f, 0, Space.World);
									}
									else
									{
										ScrollView.transform.Translate(0, 0, 0, Space.World);
									}
								}
								if (ScrollView.transform.position.y <=-45)
								{
									if (maxY >0)
									{
										ScrollView.transform.Translate(0, maxY * Time.deltaTime * 0.3f, 0, Space.World);
									}
									else
									{
										ScrollView.transform.Translate(0, 0, 0, Space.World);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Released inside [viewlimit, -20]: maxY steps toward 0 by 0.5 per frame, so -6
				// stops after 12 frames. This range is empty if viewlimit is above -20.
				if (ScrollView.transform.position.y >= viewlimit)
				{
					if (ScrollView.transform.position.y <=-20)
					{					
							if (!(Mathf.Approximately(maxY,0)))
							{
								maxY = Mathf.MoveTowards( maxY,0,0.5f);
							}
					
						ScrollView.transform.Translate(0, maxY * Time.deltaTime * 0.3f, 0, Space.World);
						return;
					}
				}
				
				maxY = 0;
					
				targetY = ScrollView.transform.position.y;
					
				// Outside the range, the target is clamped to the nearer bound and SmoothDamp
				// approaches it at no more than 5 units per second. x is pinned to -5.
				if (ScrollView.transform.position.y > -20)
				{
					targetY = -20;
				}
						
				if (ScrollView.transform.position.y < viewlimit)
				{
					targetY =  viewlimit;
				}
					
				newPositionY =  Mathf.SmoothDamp(ScrollView.transform.position.y, targetY, ref yVelocity, smoothTime, 5.0f);
				ScrollView.transform.position = new Vector3(-5, newPositionY, ScrollView.transform.position.z);
			}
		}
	}

	public class Stop_State : State<TouchMove> {
		private float	enterTime;
		
		private static Stop_State	instance = null;
		
		public static Stop_State Instance() {
			if (null == instance) {
				instance = new Stop_State();
			}
			return instance;
		}
		
		public override void Enter( TouchMove Entity ) {
			enterTime = Time.time;
		}
		
		public override void Execute( TouchMove Entity ) {
			// 0.1 seconds after Enter, this state hands control back to Moving_State through
			// StateSet(true).
			if (Time.time - enterTime >= 0.1f)	{
				Entity.StateSet(true);
			}
		}
		
		public override void Exit( TouchMove Entity ) {
		}
	}
	
	void Start () {
		// ScrollView must be assigned before Start. The starting y of -20 is the top of the coast
		// range.
		ScrollView.transform.position = new Vector3(-5,-20,-120);  
		m_pStateMachine = new StateMachine<TouchMove>(this);
		m_pStateMachine.SetCurrentState(TouchMove.Moving_State.Instance());
		
		highLightB = GameObject.Find("highLigtBtn");
	}
	
	void Update () {
		m_pStateMachine.SMUpdate();

	}
	
	public void StateSet(bool isMoving)	{
		if (isMoving)
		{
			m_pStateMachine.ChangeState(TouchMove.Moving_State.Instance());
		}
		else
		{
			m_pStateMachine.ChangeState(TouchMove.Stop_State.Instance());
		}
	}
	
	public StateMachine<TouchMove> GetFSM() {
		return m_pStateMachine;
	}

	public UnityEngine.Camera		ScrollView;

	public float			viewMin;
	public float			viewMax;
	public float		viewLimit = -(10.0f);
	
	GameObject highLightB;
	private int isHLBChange = -1;
	private bool isF;
	
	private int currentValue;
}
