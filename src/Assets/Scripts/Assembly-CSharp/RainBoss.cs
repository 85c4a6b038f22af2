/*
 * A rain boss cloud holds a fixed height above the camera and is driven by a state machine. Track
 * chases the player from behind, and racing paces near the player. Nothing halts forward motion.
 * Covered stops the boss for ten seconds with its child hidden and uncollidable. Win speeds it off
 * until gameover is raised. Callers switch states through setTrack, setWinState and
 * state_set_CloudCovered, and the stored track flag decides where covered returns. Each Update
 * repositions the cloud, ticks the machine, then advances any lightning sequence, which ends by
 * spawning the Lightn prefab.
 */
using UnityEngine;
public class RainBoss : MonoBehaviour {
	public StateMachine<RainBoss> m_pStateMachine;
	public GameObject Lightn;
	public Texture[] coverRainBossFrames,winFrames,trackFrames, normalFrames,LightnFrames;
	/// <summary>
	/// True while the lightning frames play. Track and racing skip their own frame loop then, so
	/// they do not fight over index.
	/// </summary>
	public bool lightningTime;
	public GameObject childObject,childLightnCollider;
	public int index;
	public float dTime;
	public bool isRendering;
	private float lastTime,curtTime;
	public bool track =true;
	void Start () {
		tag = "RainCloud";
		lightningTime =false;
		// The machine starts in track, but setTrack(false) at the end of Start replaces it with
		// nothing, so the boss stays still until a caller enables tracking.
		m_pStateMachine = new StateMachine<RainBoss>( this );
		m_pStateMachine.SetCurrentState( RainBoss_TrackState.Instance() );
		track = true;
		GameObject CoverCloudPS = GameObject.FindWithTag("CoverCloudPS");
		// Stretches CoverCloudPS 2.5 times on x and 4 times on z over 0.1 s, then hides its
		// renderer.
		iTween.ScaleTo(CoverCloudPS.gameObject, new Vector3(CoverCloudPS.gameObject.transform.localScale.x* 2.5f,
		                                            CoverCloudPS.gameObject.transform.localScale.y,
		                                            CoverCloudPS.gameObject.transform.localScale.z* 4), 0.1f);
		CoverCloudPS.renderer.enabled = false;
		setTrack(false);
	}
	void OnWillRenderObject(){
		curtTime = Time.time;
	}
	void Update () {
		// OnWillRenderObject stamps the time during rendering, which comes after Update. An
		// unchanged stamp means no camera drew the boss since the previous Update, and racing uses
		// this to play its hum only when visible.
		isRendering = curtTime == lastTime?false:true;
		lastTime = curtTime;
		Vector3 pos = this.transform.position;
		// Height is pinned 4 above the camera every frame. Forward motion comes from the rigidbody
		// velocity that the states set.
		pos.y = Camera.main.transform.position.y;
		pos += new Vector3(0,4,0);
		this.transform.position = pos;
		m_pStateMachine.SMUpdate();
		if(lightningTime == false){
		}
		else {
			// Runs after SMUpdate, so a lightning frame set here overrides any texture the current
			// state set this frame.
			LoopLightningFrame(LightnFrames);
		}
	}

	/// <summary>
	/// True enters win and false enters covered. The value is also stored in track, so after
	/// setWinState(false) the covered timeout falls back to nothing rather than track.
	/// </summary>
	public void setWinState(bool b){
		track = b;
		if(track ){
			m_pStateMachine.ChangeState( RainBoss_Win_State.Instance() );
		}
		else{
			m_pStateMachine.ChangeState( RainBoss_Covered_State.Instance() );
		}
	}
	/// <summary>
	/// The stored flag is what state_set_CloudCovered(false) consults later to choose between track
	/// and nothing.
	/// </summary>
	public void setTrack(bool b){
		track = b;
		if(track){
			m_pStateMachine.ChangeState( RainBoss_TrackState.Instance() );
		}
		else {
			m_pStateMachine.ChangeState( RainBoss_NothingState.Instance() );
		}
		
	}
	
	/// <summary>
	/// True enters covered. False resumes track or nothing per the track flag, and covered itself
	/// calls this with false after 10 s.
	/// </summary>
	public void state_set_CloudCovered(bool isSet){
		if(isSet){
			m_pStateMachine.ChangeState( RainBoss_Covered_State.Instance() );
		}
		else
		{
			if(track){
				m_pStateMachine.ChangeState( RainBoss_TrackState.Instance() );
			}
			else{
				m_pStateMachine.ChangeState( RainBoss_NothingState.Instance() );
			}
		}
	}
	
	public void loopframe(){
		// Frame is the whole sixths of a second elapsed, wrapped by array length. At Time.time 2.5
		// with 4 frames, 15 % 4 = 3. The texture is reassigned only when the index moves, and an
		// empty array makes % divide by zero.
		int index1 = (int)(Time.time * 6) % coverRainBossFrames.Length;
		if(index != index1){
			index = index1;
			renderer.material.mainTexture = coverRainBossFrames[index];
		}
	}
	public void loopframe(Texture[] frames){
		int index1 = (int)(Time.time * 6) % frames.Length;
		if(index != index1){
			index = index1;
			renderer.material.mainTexture = frames[index];
		}
	}
	
	/// <summary>
	/// Starts lightning from frame 0 with an empty timer. Update then steps it until
	/// LoopLightningFrame clears lightningTime.
	/// </summary>
	public void LightningBegin(){
		lightningTime = true;
		index = 0;
		dTime = 0;
	}
	
	/// <summary>
	/// Advances one frame per third of a second, carrying the leftover time. With 4 frames, the
	/// last shows about 1.33 s after LightningBegin, and in that same step lightningTime clears and
	/// Lightn is instantiated.
	/// </summary>
	public void LoopLightningFrame (Texture[] frames) 
	{		
		float framesPerSecond = 3;
		dTime += Time.deltaTime;
		if(dTime>=(1/framesPerSecond)){
			dTime -=(1/framesPerSecond);
			renderer.material.mainTexture = frames [index];
			
			if (++index >= frames.Length) {
				lightningTime = false;
				Instantiate(Lightn);
				return;
			}
		}
	}

	public StateMachine<RainBoss> GetFSM()
	{
		return m_pStateMachine;
	}
}

public class RainBoss_TrackState : State<RainBoss>
{
	private static RainBoss_TrackState instance=null;
	public static RainBoss_TrackState Instance()
	{
		if( instance == null )
		{
			instance = new RainBoss_TrackState();	
		}
		
		return instance;
	}

	public override void Enter (RainBoss Entity)
	{
		Vector3 temPostion = Entity.transform.position;
		// On entry the boss jumps to 150 units behind the camera on z, keeping x and y.
		temPostion.z = Camera.main.transform.position.z - 150;
		Entity.transform.position = temPostion;
	}

	public override void Execute (RainBoss Entity)
	{
		if(Entity.lightningTime == false){
			Entity.loopframe(Entity.normalFrames);
		}
		else {
		}

		Vector3 tempVec3 = Entity.transform.position;
		GameObject plr = GameObject.FindWithTag("Player");
		// The gap is the player's local z minus the boss's world z. Under 32, the boss switches to
		// racing and skips this frame's speed update.
		float disz = plr.transform.localPosition.z - Entity.transform.position.z;
		if(disz < 32.0f)
		{
			Entity.GetFSM().ChangeState(RainBoss_RacingState.Instance());
			return;
		}

		tempVec3 = Entity.rigidbody.velocity;
		// Chase speed grows with distance travelled: topSpeedX + 5 + dis/changeSceneDis +
		// addSpeedX, capped at 40. For example, 20 + 5 + 3 + 2 = 30 stays, while 30 + 5 + 4 + 3 =
		// 42 is cut to 40.
		tempVec3.z = MyValues.topSpeedX + 5 + TempValue.dis/MyValues.changeSceneDis;
		tempVec3.z += MyValues.addSpeedX;
		if(tempVec3.z >= 40.0f)
		{
			tempVec3.z = 40.0f;
		}
		Entity.rigidbody.velocity = tempVec3;
	}

	public override void Exit (RainBoss Entity)
	{
	}
}

/// <summary>
/// One lazily created instance serves every RainBoss, so enterTime, tempVec3 and audioPlay are
/// shared by all bosses in this state.
/// </summary>
public class RainBoss_RacingState : State<RainBoss>
{
	private float enterTime;
	private Vector3 tempVec3;
	private bool audioPlay;
		
	private static RainBoss_RacingState instance=null;
	public static RainBoss_RacingState Instance()
	{
		if( instance == null )
		{
			instance = new RainBoss_RacingState();	
		}
		
		return instance;
	}
	
	public override void Enter (RainBoss Entity)
	{
		audioPlay = false;
		tempVec3 = Entity.transform.position;
		
		// tempVec3 ends up holding the entry velocity. Execute later changes only its z, so x and
		// y stay as they were at entry.
		tempVec3 = Entity.rigidbody.velocity;
		// The +6 burst lasts only until the first Execute, which sets +3, or plain top speed once
		// 3 s have passed.
		tempVec3.z = MyValues.topSpeedX + 6;
		tempVec3.z += MyValues.addSpeedX;
		Entity.rigidbody.velocity = tempVec3;
		enterTime = Time.time;
	}
	
	public override void Execute (RainBoss Entity)
	{
		if(Entity.lightningTime == false){
			Entity.loopframe(Entity.normalFrames);
		}
		else {
		}
		
		GameObject plr = GameObject.FindWithTag("Player");
		float disz = plr.transform.localPosition.z - Entity.transform.position.z;
		// Falling more than 32 behind the player sends the boss back to track.
		if(disz > 32.0f)
		{
			Entity.GetFSM().ChangeState(RainBoss_TrackState.Instance());
			return;
		}

		// Past 16 s, the machine is asked for this same racing state again, and nothing else runs
		// this frame.
		if(Time.time - enterTime > 16.0f)
		{
			Entity.GetFSM().ChangeState(RainBoss_RacingState.Instance());
			return;
		}
		// After 3 s the boss settles to topSpeedX + addSpeedX. Before that it runs 3 faster and
		// plays the hum once, on the first frame it was visible.
		if(Time.time - enterTime > 3.0f)
		{
			audioPlay = false;
			tempVec3.z = MyValues.topSpeedX ;
			tempVec3.z += MyValues.addSpeedX;
			Entity.rigidbody.velocity = tempVec3;

		}
		else
		{
			if(audioPlay==false && Entity.isRendering){
			audioPlay = true;
			GameObject Audio = GameObject.FindWithTag("Audio");
			Audio.GetComponent<Audio>().PlayOneShot((int)sound_type.rain_hum);
			}
			tempVec3.z = MyValues.topSpeedX + 3;
			tempVec3.z += MyValues.addSpeedX;
			Entity.rigidbody.velocity = tempVec3;
		}
	}
	
	public override void Exit (RainBoss Entity)
	{
	}
}


public class RainBoss_NothingState : State<RainBoss>
{
	
	private static RainBoss_NothingState instance=null;
	public static RainBoss_NothingState Instance()
	{
		if( instance == null )
		{
			instance = new RainBoss_NothingState();	
		}
		
		return instance;
	}
	
	public override void Enter (RainBoss Entity)
	{

	}
	
	public override void Execute (RainBoss Entity)
	{
		// Only forward z velocity is zeroed, every frame. x and y velocity are kept.
		Vector3 tempVec3 = Entity.transform.position;
		
		tempVec3 = Entity.rigidbody.velocity;
		tempVec3.z = 0;
		Entity.rigidbody.velocity = tempVec3;
	}
	
	public override void Exit (RainBoss Entity)
	{
	}
}

public class RainBoss_Covered_State : State<RainBoss>
{
	private Vector3 lightPS ;
	private float enterTime;
	private static RainBoss_Covered_State instance=null;
	public static RainBoss_Covered_State Instance()
	{
		if( instance == null )
		{
			instance = new RainBoss_Covered_State();	
		}
		
		return instance;
	}
	
	public override void Enter (RainBoss Entity) 
	{
		// bossCovered stays true from Enter until Exit.
		TempValue.bossCovered = true;
		
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().PlayOneShot((int)sound_type.rain_surprise);
		// When the achievement check for 16 passes, the stored blockRainCloudTimes counter grows
		// by one per covering.
		if(PublicClass.IsPushingTheAchievement(16)){
			PlayerPrefs.SetInt("blockRainCloudTimes",PlayerPrefs.GetInt("blockRainCloudTimes",0) + 1);
		}

		enterTime = Time.time;
		Vector3 tempVec3 = Entity.rigidbody.velocity;
		tempVec3.z = MyValues.topSpeedX * 0.0f;
		Entity.rigidbody.velocity = tempVec3;

		// Hides the child and disables two colliders: the first child's, and the first found in
		// the child's hierarchy. It also moves the first child to layer 31. Exit reverses each
		// step and sets the layer back to 19.
		Entity.childObject.gameObject.renderer.enabled = false;
		Entity.childObject.transform.GetChild(0).collider.enabled = false;
		Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = false;
		Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 31;
		// The lightning collider's local position is saved and pushed 2 back on z. Exit restores
		// the saved value.
		lightPS = Entity.childLightnCollider.transform.localPosition ;
		Entity.childLightnCollider.transform.localPosition = new Vector3(lightPS.x, lightPS.y, lightPS.z - 2);
	}
	
	public override void Execute (RainBoss Entity)
	{
		Entity.loopframe();
		// After 10 s, leaves covered through state_set_CloudCovered(false), which picks track or
		// nothing.
		if(Time.time - enterTime>10.0f){
			Entity.state_set_CloudCovered(false);
		}
	}
	
	public override void Exit (RainBoss Entity)
	{
		TempValue.bossCovered = false;
		Entity.childObject.gameObject.renderer.enabled = true;
		Entity.childObject.transform.GetChild(0).collider.enabled = true;
		Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = true;
		Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 19;
		Entity.childLightnCollider.transform.localPosition = lightPS;
	}
}

public class RainBoss_Win_State  : State<RainBoss>
{
	private float enterTime;
	private Vector3 tempVec3;
	private static RainBoss_Win_State instance=null;
	public static RainBoss_Win_State Instance()
	{
		if( instance == null )
		{
			instance = new RainBoss_Win_State();	
		}
		
		return instance;
	}
	
	public override void Enter (RainBoss Entity) 
	{
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().PlayLoop((int)sound_type.rain_laugh);
	
		enterTime = Time.time;
		tempVec3 = Entity.rigidbody.velocity;
		// Win sets a fixed z speed of 30 and loops the laugh until Exit stops it.
		tempVec3.z = 30.0f;
		Entity.rigidbody.velocity = tempVec3;
	}
	
	public override void Execute (RainBoss Entity)
	{
		Entity.loopframe(Entity.winFrames);
		// From 2 s after entry, the global gameover flag is set, and it is set again every frame
		// after that.
		if(Time.time - enterTime>2.0f){
			TempValue.gameover = true;
		}
	}
	
	public override void Exit (RainBoss Entity)
	{
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().StopLoop((int)sound_type.rain_laugh);
	}
}
