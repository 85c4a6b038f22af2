/*
 * A sun boss holds a height 4.5 above the camera and is driven by a state machine of Sun_* states,
 * starting in nothing. Callers switch states through setTrack, setWinState and
 * state_set_CloudCovered. The stored track flag decides whether clearing a cover returns to track
 * or nothing. The loopframe helpers cycle textures at six per second for states to call.
 */
using UnityEngine;

public class Sun : MonoBehaviour {
	public StateMachine<Sun> m_pStateMachine;
	public Texture[] coverSunFrames,winFrames,trackFrames,normalFrames;
	public GameObject childObject;
	public bool isRendering;
	private float lastTime,curtTime;
	private int index;
	public bool track = true;
	
	void Start () {
		tag = "Sun";
		m_pStateMachine = new StateMachine<Sun>( this );
		m_pStateMachine.SetCurrentState( Sun_NothingState.Instance() );
		track = true;
		GameObject CoverCloudPS = GameObject.FindWithTag("CoverCloudPS");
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
		// OnWillRenderObject stamps the time during rendering. An unchanged stamp since the
		// previous Update means no camera drew the sun.
		isRendering = curtTime == lastTime?false:true;
		lastTime = curtTime;
		Vector3 pos = this.transform.position;
		pos.y = Camera.main.transform.position.y;
		pos += new Vector3(0,4.5f,0);
		this.transform.position = pos;
		m_pStateMachine.SMUpdate();
	}

	public void setWinState(bool b){
		track = b;
		if(track ){
			m_pStateMachine.ChangeState( Sun_Win_State.Instance() );
		}
		else{
			m_pStateMachine.ChangeState( Sun_Covered_State.Instance() );
		}
	}
	public void setTrack(bool b){
		track = b;
		if(track){
			// Snapshots TempValue.dis at the moment tracking starts.
			TempValue.sunTrackDis = TempValue.dis;
			m_pStateMachine.ChangeState( Sun_TrackState.Instance() );
		}
		else {
			m_pStateMachine.ChangeState( Sun_NothingState.Instance() );
		}
		
	}
	
	public void state_set_CloudCovered(bool isSet){
		if(isSet){
			m_pStateMachine.ChangeState( Sun_Covered_State.Instance() );
		}
		else
		{
			if(track){
				m_pStateMachine.ChangeState( Sun_TrackState.Instance() );
			}
			else{
				m_pStateMachine.ChangeState( Sun_NothingState.Instance() );
			}
		}
	}
	
	public void loopframe(){
		// Frame is the whole sixths of a second elapsed, wrapped by array length. The texture
		// changes only when that index moves.
		int index1 = (int)(Time.time * 6) % coverSunFrames.Length;
		if(index != index1){
			index = index1;
			renderer.material.mainTexture = coverSunFrames[index];
		}
	}
	public void loopframe(Texture[] frames){
		int index1 = (int)(Time.time * 6) % frames.Length;
		if(index != index1){
			index = index1;
			renderer.material.mainTexture = frames[index];
		}
	}

	public StateMachine<Sun> GetFSM()
	{
		return m_pStateMachine;
	}
}
