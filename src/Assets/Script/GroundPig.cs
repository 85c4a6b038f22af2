/*
 * Drives the ground pig. Update pins its height to the camera, spawns warningAndFire_Left at
 * fireTransform in timed bursts and counts achievement overtakes, then ticks the StateMachine
 * whose states are in GroundPig_State. Start builds the machine in the track state and then
 * switches it straight to the nothing state. Cover objects reach the pig through
 * state_set_CloudCovered. hitPig, set by the covered state, suspends the firing and height code.
 */
using UnityEngine;

public class GroundPig : MonoBehaviour {
	//for state machine
	public StateMachine<GroundPig> m_pStateMachine;
	
	//用来生成预警警告与火焰
	public GameObject warningAndFire_Left;
	public GameObject pigCollider;
	
	public Quaternion pigPose;
	
	public Transform fireTransform;
	public float dTime;
	
	public Texture[] coverGroundPigFrames;
	public Texture[] winFrames;
	public Texture[] trackFrames;
	public Texture[] normalFrames;
	public Texture[] shootFrames;
	
	public GameObject childObject;
	public float framesPerSecond;
	public int index = 0;
	
	public bool hitPig = false;
	public bool track = true;
	float quickFireTime = 0;//快速射击的计时器
	int fireCount = 0;//快速射击的次数
	public bool isRendering = false;
	float lastTime = 0, curtTime = 0;
	bool isOverstepCar = false;// 猪的位置超过赛车的时候，只计算一次
		
	// Use this for initialization
	void Start () {
		tag = "GroundPig";
		// reset hit state
		hitPig = false;
		pigPose = rigidbody.rotation;
		
		m_pStateMachine = new StateMachine<GroundPig>(this);
		
		m_pStateMachine.SetCurrentState(GroundPig_TrackState.Instance());
		
		track = true;
		
		GameObject cover = GameObject.FindWithTag("CoverCloudPS");
        // Widens the CoverCloudPS marker 2.5 times in x and 4 times in z over 0.1 s, and hides it.
        iTween.ScaleTo(cover.gameObject, new Vector3(cover.gameObject.transform.localScale.x*2.5f, cover.gameObject.transform.localScale.y, cover.gameObject.transform.localScale.z*4), 0.1f);        
        cover.renderer.enabled = false;
		
		setTrack(false);
		GameObject pigCollider = GameObject.FindWithTag("PigCollider");
		childObject.renderer.enabled = false;
		pigCollider.collider.enabled = false;
	}
	
    void OnWillRenderObject()
    {
		curtTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		// This is true only if a camera drew the pig since the previous Update. The racing state
		// uses it to decide whether to roar.
		isRendering = curtTime != lastTime ? true : false;
		lastTime = curtTime;
		
		
		if(!hitPig) {
			GameObject player = GameObject.FindWithTag("Player");
			
			//fire
			if(fireCount > 0) {
				dTime = 0;
				quickFireTime += Time.deltaTime;
				if(quickFireTime > 1f) {
					quickFireTime -= 1;
					if(--fireCount == 0) {
						quickFireTime = 0;
					}
					GameObject clone = (GameObject)Instantiate(warningAndFire_Left);
					clone.transform.position = fireTransform.position;
				}
			}
			
			float dis = player.transform.localPosition.z - transform.position.z;
			// An overtake counts once when the pig is more than 2 units past the player. It rearms
			// only after the player leads by more than 5 again.
			if(!isOverstepCar && dis < -2) {
				if(PublicClass.IsPushingTheAchievement(Achievement.AR_PIGATE))
				{
					PlayerPrefs.SetInt("pigOverstepCarTimes", PlayerPrefs.GetInt("pigOverstepCarTimes", 0) + 1);
				}
				isOverstepCar = true;
			}
			else if(isOverstepCar && dis > 5) {
				isOverstepCar = false;
			}
			
			// Between 10 and 60 units behind the player, the pig fires every 7 s. The roll that
			// follows queues 2 extra shots below 0.15, 1 below 0.6, and none otherwise.
			if(dis < 60 && dis > 10) {
				dTime += Time.deltaTime;
				if(dTime > 7) {
					dTime -= 7;
					GameObject clone = (GameObject)Instantiate(warningAndFire_Left);
					clone.transform.position = fireTransform.position;
					//1.1 probability is 45% to cast 1 fireball
					//1.2 probability is 15% to cast 2 fireball
					float rd = Random.value;
					if(rd < 0.15) {
						fireCount = 2;
					}
					else if(rd < 0.6) {
						fireCount = 1;
					}
					quickFireTime = 0f;
				}
			}
			
			Vector3 lpos = transform.position;
			lpos.y = Camera.main.transform.position.y;
			lpos += new Vector3(0f, -2.5f, 0f);
			transform.position = lpos;
		}
		
		// While covered, gravity can pull the pig down, so its height is floored at -50.
		if(transform.position.y <= -50f) {
			Vector3 lpos = transform.position;
			lpos.y = -50f;
			transform.position = lpos;
		}
		//change its state
		m_pStateMachine.SMUpdate();
	}
	
	public void collectCorn()
	{
		// PigCollider's collider is enabled only here; the Exit methods of the track and racing
		// states disable it again.
		if(Mathf.Abs(gameObject.transform.position.z - Camera.mainCamera.transform.position.z) <= 8) {
			GameObject objIn = GameObject.FindWithTag("PigCollider");
			objIn.collider.enabled = true;
		}
	}
	
	public void setWinState(bool b)
	{
		track = b;
		if(track)
			m_pStateMachine.ChangeState(GroundPig_Win_State.Instance());
		else
			m_pStateMachine.ChangeState(GroundPig_Covered_State.Instance());
	}
	
	public void setTrack(bool b)
	{
		track = b;
		if(track)
			m_pStateMachine.ChangeState(GroundPig_TrackState.Instance());
		else
			m_pStateMachine.ChangeState(GroundPig_NothingState.Instance());
	}
	
	public void state_set_CloudCovered(bool isSet)
	{
		if(isSet) {
			m_pStateMachine.ChangeState(GroundPig_Covered_State.Instance());
		}
		else {
			if(track)
				m_pStateMachine.ChangeState(GroundPig_TrackState.Instance());
			else
				m_pStateMachine.ChangeState(GroundPig_NothingState.Instance());
		}
	}
	
	public	void loopframe()
	{
	   int tmpIndex = (int)(Time.time * 6) % coverGroundPigFrames.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = coverGroundPigFrames[index];
		}
	}
	
	/// <summary>
	/// Plays the cover frames once at 12 fps. After the last one it pins index at 9, shows frame 9
	/// on later ticks and turns gravity on.
	/// </summary>
	public void	LoopCoverFrame()
	{
	   framesPerSecond = 12.0f;
	   dTime += Time.deltaTime;
	   if(dTime >= (1.0f / framesPerSecond)) //每帧间隔时间已到
	   {
			dTime -= (1.0f / framesPerSecond);
			renderer.material.mainTexture = coverGroundPigFrames[index];
			
			if(++index >= coverGroundPigFrames.Length)
			{
				index = 9;
				dTime = 0;
				rigidbody.useGravity = true;
				renderer.material.mainTexture = coverGroundPigFrames[9];
			}
		}
	}
	
	public	void loopframe(Texture[] frames)
	{
	   int tmpIndex = (int)(Time.time * 6) % frames.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = frames[index];
		}
	}
	
	public StateMachine<GroundPig> GetFSM(){return m_pStateMachine;}
}
