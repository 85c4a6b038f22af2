/*
 * Sun for the tutorial, driven by a state machine. Start sets the machine to the nothing state,
 * and Update ticks it every frame after pinning the sun 4.5 units above the main camera's height.
 * setTrack, setWinState and state_set_CloudCovered are the outside entry points that switch
 * states. track remembers a chase, so uncovering does not cancel it. The loopframe overloads let
 * states animate the material at six frames a second. Render times are recorded to expose
 * isRendering.
 */
using UnityEngine;

public class TeachingSun : MonoBehaviour {
	
	public StateMachine<TeachingSun> m_pStateMachine;
	public bool track = false;
	public Texture[] coverSunFrames;
	public Texture[] winFrames;
	public Texture[] trackFrames;
	public Texture[] normalFrames;
	public GameObject childObject;
	
	public bool isRendering = false;
	private float lastTime = 0f;
	private float curtTime = 0f;
	
	private int index = 0;
	// Use this for initialization
	void Start () {
		tag = "Sun";
		m_pStateMachine = new StateMachine<TeachingSun>(this);
		m_pStateMachine.SetCurrentState(TeachingSun_NothingState.Instance());
        track = false;
		
        GameObject coverCloud = GameObject.FindWithTag("CoverCloudPS");
		// Over 0.1 s the cover cloud is widened 2.5 times on x and 4 times on z, and its renderer
		// is turned off.
		iTween.ScaleTo(coverCloud.gameObject,new Vector3(coverCloud.gameObject.transform.localScale.x * 2.5f,
			                              coverCloud.gameObject.transform.localScale.y,coverCloud.gameObject.transform.localScale.z * 4),0.1f);
		coverCloud.renderer.enabled = false;
		setTrack(false);
	}
    void OnWillRenderObject()
    {
        curtTime = Time.time;
    }

	// Update is called once per frame
	void Update () {
        isRendering = (curtTime == lastTime) ? false : true;
        lastTime = curtTime;
		Vector3 pos = this.transform.position;
		pos.y = Camera.main.transform.position.y;
		pos += new Vector3(0, 4.5f, 0);
		this.transform.position = pos;
		
		m_pStateMachine.SMUpdate();
	}
	
	public void setWinState(bool b)
	{
		track = b;
		if(track)
		{
			m_pStateMachine.ChangeState(TeachingSun_Win_State.Instance());
		}else{
			m_pStateMachine.ChangeState(TeachingSun_Covered_State.Instance());
		}
	}
	
	public void setTrack(bool b)
	{
		if(b)
		{
				track = true;
				TempValue.sunTrackDis = TempValue.dis;
				m_pStateMachine.ChangeState(TeachingSun_TrackState.Instance());
		}else if(!b)
		{
				track = false;
				m_pStateMachine.ChangeState(TeachingSun_NothingState.Instance());
		}
	}
	
	public void state_set_CloudCovered(bool isSet)
	{
    	if(isSet)
		   m_pStateMachine.ChangeState(TeachingSun_Covered_State.Instance());
		else{
			if(!track)
				m_pStateMachine.ChangeState(TeachingSun_NothingState.Instance());
		}
	}
	
	public void loopframe()
	{
		// Time.time * 6 gives an index that advances six times a second and wraps by modulo. At
		// 2.5 s with 4 frames, 15 % 4 = 3. The texture is reassigned only when the index changes.
		int curindex = (int)( Time.time * 6 ) % coverSunFrames.Length;
		if( index != curindex ){          
			index = curindex; 	          
			renderer.material.mainTexture = coverSunFrames[index];
		}		
	}	
	
	public void loopframe(Texture[] frames)
	{
		int curindex = (int)( Time.time * 6 ) % frames.Length;
		if( index != curindex ){          
			index = curindex; 	          
			renderer.material.mainTexture = frames[index];
		}		
	}	
	
	public StateMachine<TeachingSun> GetFSM(){ return m_pStateMachine; }
}
