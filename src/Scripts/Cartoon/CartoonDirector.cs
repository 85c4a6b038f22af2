/*
 * Plays an eight-page cutscene as a timed chain: DirectorController plays the page named by
 * pageIndex, advances the index and schedules itself again with Invoke, and the ninth call loads
 * the menu scene. Each step first runs the previous page's exit animation, then loads the new
 * page's SpriteAnima components into the shared SpriteInstance array, then starts that page's
 * iTween entry animations. Each tween's delay, duration and target come from those components. The
 * wait before the next step is stored on the continue button's SpriteAnima.delayTime and read back
 * for Invoke.
 */
using UnityEngine;

public class CartoonDirector : MonoBehaviour {
	
	/// <summary>
	/// Sprites for each page, in the order the matching Show_pageNN indexes them. Each array can
	/// hold at most six entries, since GetSpriteInstance copies them into six slots, and pages 1, 2
	/// and 4 use element 0 as the parent that carries the rest off in the exit slide.
	/// </summary>
	public GameObject[] CartoonSprites01;
	public GameObject[] CartoonSprites02;
	public GameObject[] CartoonSprites03;
	public GameObject[] CartoonSprites04;
	public GameObject[] CartoonSprites05;
	public GameObject[] CartoonSprites06;
	public GameObject[] CartoonSprites07;
	public GameObject[] CartoonSprites08;
	public GameObject Cartoon_Btn;
	public GameObject Cartoon_Text;
	
	/// <summary>
	/// Components of the page being shown, refilled on each step; the page 3 and page 6 exit
	/// methods still read the outgoing page from here, because they run before the refill.
	/// </summary>
	private SpriteAnima[] SpriteInstance;
	
	/// <summary>
	/// SpriteAnima on Cartoon_Btn, used here only to hold the wait between steps.
	/// </summary>
	private SpriteAnima continueBtn;
	
	/// <summary>
	/// Start always resets this to 1, so an Inspector value has no effect; any value outside 1 to 9
	/// falls to the default case and ends the chain.
	/// </summary>
	public int pageIndex;
	public GameObject BtnBack;
	public GameObject BtnMain;
	
	// Use this for initialization
	void Start () 
	{
		pageIndex = 1;
		continueBtn = Cartoon_Btn.GetComponent<SpriteAnima>();
		SpriteInstance = new SpriteAnima [6];
		DirectorController();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Cases 1 to 8 share one order: set the wait, hide the previous page, load the new components,
	/// start the entry tweens, advance pageIndex, schedule the next call. Counting from Start, page
	/// 2 begins at 6 s, page 3 at 9.5 s, page 4 at 12.5 s, page 5 at 16.5 s, page 6 at 20.5 s, page
	/// 7 at 25 s, page 8 at 29.5 s, and the menu loads at 32 s.
	/// </summary>
	public void DirectorController()
	{
		switch(pageIndex)
		{
			case 1:
				continueBtn.delayTime = 6f;
				GetSpriteInstance(CartoonSprites01);
				Show_page01();
				pageIndex = 2;
				// Invoke finds the method by this name string, so renaming DirectorController
				// silently breaks the chain.
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 2:
				continueBtn.delayTime = 3.5f;
				
				// Hiding before GetSpriteInstance lets exit methods that read SpriteInstance still
				// act on the outgoing page.
				Hide_page01();
				
				GetSpriteInstance(CartoonSprites02);
				Show_page02();
				pageIndex = 3;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 3:
				continueBtn.delayTime = 3f;
				
				Hide_page02();
				
				GetSpriteInstance(CartoonSprites03);
				Show_page03();
				pageIndex = 4;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 4:
				continueBtn.delayTime = 4f;
				
				Hide_page03();
				
				GetSpriteInstance(CartoonSprites04);
				Show_page04();
				pageIndex = 5;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 5:
				continueBtn.delayTime = 4f;
				
				Hide_page04();
				
				GetSpriteInstance(CartoonSprites05);
				Show_page05();
				pageIndex = 6;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 6:
				continueBtn.delayTime = 4.5f;
				
				Hide_page05();
				
				GetSpriteInstance(CartoonSprites06);
				Show_page06();
				pageIndex = 7;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 7:
				continueBtn.delayTime = 4.5f;
				
				Hide_page06();
				
				GetSpriteInstance(CartoonSprites07);
				Show_page07();
				pageIndex = 8;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			case 8:
				continueBtn.delayTime = 2.5f;
				
				Hide_page07();
				
				GetSpriteInstance(CartoonSprites08);
				Show_page08();
				pageIndex = 9;
				Invoke("DirectorController",continueBtn.delayTime);
				break;
			// No further Invoke is scheduled here, so the chain stops.
			case 9:
				Hide_page08();
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Copies each sprite's SpriteAnima into the slot with the same index. Slots past
	/// sprites.Length keep the previous page's components, and a page with more than six sprites
	/// throws IndexOutOfRangeException.
	/// </summary>
	private void GetSpriteInstance(GameObject[] sprites)
	{
		for(int i=0;i<sprites.Length;i++)
		{
			SpriteInstance[i] = sprites[i].GetComponent<SpriteAnima>();
		}
	}
	
	/// <summary>
	/// Each tween with onstart makes iTween send SpriteShow to the tweened object when its delay
	/// ends, so that sprite's SpriteAnima turns its renderer on and jumps to prePS before the
	/// motion begins. Page 1 indexes elements 0 to 5, so it needs all six sprites.
	/// </summary>
	private void Show_page01()
	{
		// FadeFrom with alpha 0 fades the sprite in from fully transparent to its current alpha.
		iTween.FadeFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"alpha",0,"time",SpriteInstance[0].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		// Element 1 moves during the first 60% of its time, then settles with three rotations of
		// 10% each. With time 1 and delay 0, it moves over 0–0.6 s, turns to y 170 over 0.6–0.7 s,
		// to y 185 over 0.8–0.9 s, and to y 180 over 0.9–1.0 s.
		iTween.MoveTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"position",SpriteInstance[1].position,"time",SpriteInstance[1].time*0.6f,
			"onstart","SpriteShow",
			"islocal",true,"easetype", iTween.EaseType.easeInCubic));
		
		iTween.RotateTo(SpriteInstance[1].gameObject,
			iTween.Hash("rotation",new Vector3(90,170,0),
			"delay",SpriteInstance[1].delayTime + SpriteInstance[1].time*0.6f,
			"time",SpriteInstance[1].time*0.1f,
			"islocal",true,"easetype", iTween.EaseType.linear));
			
		iTween.RotateTo(SpriteInstance[1].gameObject,
			iTween.Hash("rotation",new Vector3(90,185,0),
			"delay",SpriteInstance[1].delayTime + SpriteInstance[1].time*0.8f,
			"time",SpriteInstance[1].time*0.1f,
			"islocal",true,"easetype", iTween.EaseType.linear));
			
		iTween.RotateTo(SpriteInstance[1].gameObject,
			iTween.Hash("rotation",new Vector3(90,180,0),
			"delay",SpriteInstance[1].delayTime + SpriteInstance[1].time*0.9f,
			"time",SpriteInstance[1].time*0.1f,
			"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"position",SpriteInstance[2].position,
			"time",SpriteInstance[2].time,
			"onstart","SpriteShow","islocal",true,"easetype", iTween.EaseType.linear));
		
		// ScaleFrom starts 20% larger than the current local scale and shrinks back to it.
		iTween.ScaleFrom(SpriteInstance[3].gameObject,
			iTween.Hash("delay",SpriteInstance[3].delayTime,
			"scale",SpriteInstance[3].transform.localScale * 1.2f,
			"time",SpriteInstance[3].time,
			"onstart","SpriteShow",
			"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.FadeFrom(SpriteInstance[4].gameObject,
			iTween.Hash("delay",SpriteInstance[4].delayTime,
			"alpha",0,"time",SpriteInstance[4].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.FadeFrom(SpriteInstance[5].gameObject,
			iTween.Hash("delay",SpriteInstance[5].delayTime,
			"alpha",0,"time",SpriteInstance[5].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		Debug.Log("cccccccc=====");
	}
	
	/// <summary>
	/// Reparents every other page-1 sprite under element 0, so the single MoveAdd below slides the
	/// whole page 400 units along x in 0.5 s. Setting Transform.parent keeps each child's world
	/// position, so nothing jumps when it is reparented.
	/// </summary>
	private void Hide_page01()
	{
		for(int i=1;i<CartoonSprites01.Length;i++)
		{
			CartoonSprites01[i].transform.parent = CartoonSprites01[0].transform;
		}
		
		iTween.MoveAdd(CartoonSprites01[0].gameObject,
			iTween.Hash("x",400,"time",0.5f,"islocal",true,"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Elements 0, 1 and 3 shrink from 110% to their normal scale, and element 2 fades in and moves
	/// at the same time; each sprite uses its own delay and time.
	/// </summary>
	private void Show_page02()
	{
		iTween.ScaleFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"scale",SpriteInstance[0].transform.localScale * 1.1f,
			"time",SpriteInstance[0].time,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.ScaleFrom(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"scale",SpriteInstance[1].transform.localScale * 1.1f,
			"time",SpriteInstance[1].time,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.FadeFrom(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"alpha",0,"time",SpriteInstance[2].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"time",SpriteInstance[2].time,
			"position",SpriteInstance[2].position,
			"easetype", iTween.EaseType.linear,"islocal",true));
			
		iTween.ScaleFrom(SpriteInstance[3].gameObject,
			iTween.Hash("delay",SpriteInstance[3].delayTime,
			"scale",SpriteInstance[3].transform.localScale * 1.1f,
			"time",SpriteInstance[3].time,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
	}
	
	private void Hide_page02()
	{
		for(int i=1;i<CartoonSprites02.Length;i++)
		{
			CartoonSprites02[i].transform.parent = CartoonSprites02[0].transform;
		}
		
		iTween.MoveAdd(CartoonSprites02[0].gameObject,
			iTween.Hash("x",400,"time",0.5f,"islocal",true,"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Element 0 runs three back-to-back scale phases that take 60%, 20% and 20% of its time. With
	/// time 2.5 and delay 0, the ScaleFrom from half size covers 0–1.5 s, the ScaleTo toward
	/// localScale times 2.2 covers 1.5–2.0 s, and the ScaleTo toward times 2 covers 2.0–2.5 s.
	/// </summary>
	private void Show_page03()
	{
		iTween.ScaleFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"scale",SpriteInstance[0].transform.localScale*0.5f,
			"time",SpriteInstance[0].time*0.6f,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime + SpriteInstance[0].time*0.6f,
			"scale",SpriteInstance[0].transform.localScale*2.2f,
			"time",SpriteInstance[0].time*0.2f,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime + SpriteInstance[0].time*0.8f,
			"scale",SpriteInstance[0].transform.localScale * 2,
			"time",SpriteInstance[0].time*0.2f,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
		
		// Element 1 pops in from 10% scale over the first tenth of its time. When that ends, a 2 s
		// punch rotation of 10 degrees about its own y axis starts.
		iTween.ScaleFrom(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"scale",SpriteInstance[1].transform.localScale*0.1f,
			"time",SpriteInstance[1].time*0.1f,"onstart","SpriteShow","islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.PunchRotation(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime + SpriteInstance[1].time*0.1f,"time",2f,
			"amount",new Vector3(0,10,0),"space",Space.Self));
	}
	
	/// <summary>
	/// Acts on page 3's components, which are still in SpriteInstance. Element 0 shrinks and moves
	/// over 0–0.5 s and fades out over 0.5–0.6 s. Element 1 then shrinks to 1% and moves over
	/// 0.6–1.1 s and fades over 1.1–1.2 s, all within page 4's 4 s wait.
	/// </summary>
	private void Hide_page03()
	{
		iTween.ScaleTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",0,
			"scale",SpriteInstance[0].transform.localScale*0.2f,
			"time",0.5f,"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",0,
			"time",0.5f,"islocal",true,"position",new Vector3(-2.73f,0.5f,0.42f),
			"easetype", iTween.EaseType.linear));
		
		iTween.FadeTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",0.5f,
			"alpha",0f,"time",0.1f,
			"easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",0.6f,
			"scale",SpriteInstance[1].transform.localScale * 0.01f,
			"time",0.5f,"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",0.6f,
			"position",new Vector3(-6.43f,0,2.81f),
			"time",0.5f,
			"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.FadeTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",1.1f,
			"alpha",0f,
			"time",0.1f,
			"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Element 0 grows from 20% while moving to its target, then gets a 0.1 s scale punch once it
	/// arrives. Element 1 moves in and fades out 1 s after arriving. Element 2 shrinks from 150% to
	/// its normal scale.
	/// </summary>
	private void Show_page04()
	{
		iTween.ScaleFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"scale",SpriteInstance[0].transform.localScale * 0.2f,
			"time",SpriteInstance[0].time,
			"onstart","SpriteShow","islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"position",SpriteInstance[0].position,
			"time",SpriteInstance[0].time,
			"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.PunchScale(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime + SpriteInstance[0].time,
			"time",0.1f,
			"amount",new Vector3(0.2f,0.2f,0.2f),
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"position",SpriteInstance[1].position,
			"time",SpriteInstance[1].time,
			"islocal",true,"easetype", iTween.EaseType.linear));
		
		iTween.FadeTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime+SpriteInstance[1].time + 1,
			"time",0.1f,
			"alpha",0,
			"easetype", iTween.EaseType.linear));
		
		iTween.ScaleFrom(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"time",SpriteInstance[2].time,
			"scale",SpriteInstance[2].transform.localScale*1.5f,
			"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Same slide-out as Hide_page01, applied to page 4's sprites.
	/// </summary>
	private void Hide_page04()
	{
		for(int i=1;i<CartoonSprites04.Length;i++)
		{
			CartoonSprites04[i].transform.parent = CartoonSprites04[0].transform;
		}
		
		iTween.MoveAdd(CartoonSprites04[0].gameObject,
			iTween.Hash("x",400,"time",0.5f,"islocal",true,"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// All four sprites fade in and move to their targets together, each on its own delay and time.
	/// </summary>
	private void Show_page05()
	{
		iTween.FadeFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"alpha",0,"time",SpriteInstance[0].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"position",SpriteInstance[0].position,
			"time",SpriteInstance[0].time,
			"islocal",true,"easetype", iTween.EaseType.linear));
			
		iTween.FadeFrom(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"alpha",0,"time",SpriteInstance[1].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"position",SpriteInstance[1].position,
			"time",SpriteInstance[1].time,
			"islocal",true,"easetype", iTween.EaseType.linear));
			
		iTween.FadeFrom(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"alpha",0,"time",SpriteInstance[2].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"position",SpriteInstance[2].position,
			"time",SpriteInstance[2].time,
			"islocal",true,"easetype", iTween.EaseType.linear));
			
		iTween.FadeFrom(SpriteInstance[3].gameObject,
			iTween.Hash("delay",SpriteInstance[3].delayTime,
			"alpha",0,"time",SpriteInstance[3].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[3].gameObject,
			iTween.Hash("delay",SpriteInstance[3].delayTime,
			"position",SpriteInstance[3].position,
			"time",SpriteInstance[3].time,
			"islocal",true,"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Instead of a slide, each page-5 sprite is put straight back, with no tween, at the local
	/// position its SpriteAnima recorded in Start. The components come from CartoonSprites05
	/// directly, not from SpriteInstance.
	/// </summary>
	private void Hide_page05()
	{
		for(int i=0;i<CartoonSprites05.Length;i++)
		{
			SpriteAnima sa = CartoonSprites05[i].GetComponent<SpriteAnima>();
			sa.SpriteHide();
		}
	}
	
	/// <summary>
	/// Elements 0 and 1 fade in, elements 2 and 3 move in, and element 4 grows from 60% of its
	/// scale.
	/// </summary>
	private void Show_page06()
	{
		iTween.FadeFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,
			"alpha",0,"time",SpriteInstance[0].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
			
		iTween.FadeFrom(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"alpha",0,"time",SpriteInstance[1].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"position",SpriteInstance[2].position,
			"time",SpriteInstance[2].time,
			"islocal",true,
			"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
			
		iTween.MoveTo(SpriteInstance[3].gameObject,
			iTween.Hash("delay",SpriteInstance[3].delayTime,
			"position",SpriteInstance[3].position,
			"time",SpriteInstance[3].time,
			"islocal",true,
			"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
			
		iTween.ScaleFrom(SpriteInstance[4].gameObject,
			iTween.Hash("delay",SpriteInstance[4].delayTime,
			"time",SpriteInstance[4].time,
			"scale",SpriteInstance[4].transform.localScale*0.6f,
			"islocal",true,
			"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Acts on page 6's components, which are still in SpriteInstance. Element 4 gets a 0.6 s scale
	/// punch, then at 1 s all five sprites move to fixed local points over 0.5 s, ending 1.5 s into
	/// page 7's 4.5 s wait.
	/// </summary>
	private void Hide_page06()
	{
		iTween.PunchScale(SpriteInstance[4].gameObject,
			iTween.Hash("delay",0,"time",0.6f,
			"amount",new Vector3(0.2f,0.2f,0.2f),
			"islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",1,"position",new Vector3(16.7f,0,-10.3f),"time",0.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
		iTween.MoveTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",1,"position",new Vector3(-17.3f,0,-10.8f),"time",0.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
		iTween.MoveTo(SpriteInstance[2].gameObject,
			iTween.Hash("delay",1,"position",new Vector3(18.2f,0,10.9f),"time",0.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
		iTween.MoveTo(SpriteInstance[3].gameObject,
			iTween.Hash("delay",1,"position",new Vector3(17,0,11),"time",0.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
		iTween.MoveTo(SpriteInstance[4].gameObject,
			iTween.Hash("delay",1,"position",new Vector3(-17.75f,0,11),"time",0.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Element 0 moves in while a 2 s rotation shake of 5 degrees about its own y axis starts at
	/// the same moment.
	/// </summary>
	private void Show_page07()
	{
		iTween.MoveTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,"position",SpriteInstance[0].position,
			"time",SpriteInstance[0].time,
			"islocal",true,
			"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
			
		iTween.ShakeRotation(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,"time",2f,
			"amount",new Vector3(0,5,0),"space",Space.Self));
	}
	
	/// <summary>
	/// Animates page 7's first sprite in two phases. Over 0–0.5 s it moves and scales toward 60%;
	/// after a pause, over 0.8–1.1 s, it moves to a second point while scaling toward 150%.
	/// </summary>
	private void Hide_page07()
	{
		iTween.MoveTo(CartoonSprites07[0].gameObject,
			iTween.Hash("delay",0,"position",new Vector3(-4.22f,0,2.4f),
			"time",0.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
			
		iTween.ScaleTo(CartoonSprites07[0].gameObject,
			iTween.Hash("delay",0,
			"time",0.5f,
			"scale",CartoonSprites07[0].transform.localScale*0.6f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(CartoonSprites07[0].gameObject,
			iTween.Hash("delay",0.8f,"position",new Vector3(29f,0,-15),
			"time",0.3f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
			
		iTween.ScaleTo(CartoonSprites07[0].gameObject,
			iTween.Hash("delay",0.8f,
			"time",0.3f,
			"scale",CartoonSprites07[0].transform.localScale*1.5f,
			"islocal",true,
			"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Element 0 moves in while growing from 1% of its scale. Elements 1 to 3 move in with
	/// easeInCubic, which starts slowly and speeds up, and element 4 fades in.
	/// </summary>
	private void Show_page08()
	{
		iTween.MoveTo(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,"position",SpriteInstance[0].position,
			"time",SpriteInstance[0].time,
			"islocal",true,
			"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
		
		iTween.ScaleFrom(SpriteInstance[0].gameObject,
			iTween.Hash("delay",SpriteInstance[0].delayTime,"time",SpriteInstance[0].time,
			"scale",SpriteInstance[0].transform.localScale*0.01f,
			"islocal",true,"easetype", iTween.EaseType.linear));
			
		iTween.MoveTo(SpriteInstance[1].gameObject,
			iTween.Hash("delay",SpriteInstance[1].delayTime,
			"position",SpriteInstance[1].position,
			"time",SpriteInstance[1].time,
			"islocal",true,"easetype", iTween.EaseType.easeInCubic,
			"onstart","SpriteShow"));
			
		iTween.MoveTo(SpriteInstance[2].gameObject,
			iTween.Hash("delay",SpriteInstance[2].delayTime,
			"position",SpriteInstance[2].position,
			"time",SpriteInstance[2].time,
			"islocal",true,"easetype", iTween.EaseType.easeInCubic,
			"onstart","SpriteShow"));
			
		iTween.MoveTo(SpriteInstance[3].gameObject,
			iTween.Hash("delay",SpriteInstance[3].delayTime,
			"position",SpriteInstance[3].position,
			"time",SpriteInstance[3].time,
			"islocal",true,"easetype", iTween.EaseType.easeInCubic,
			"onstart","SpriteShow"));
		
		iTween.FadeFrom(SpriteInstance[4].gameObject,
			iTween.Hash("delay",SpriteInstance[4].delayTime,
			"alpha",0,"time",SpriteInstance[4].time,"onstart","SpriteShow",
			"easetype", iTween.EaseType.linear));
	}
			
	/// <summary>
	/// Reached only from case 9; loading the menu scene ends the cutscene.
	/// </summary>
	private void Hide_page08()
	{
		Application.LoadLevel("menu");
	}
}
