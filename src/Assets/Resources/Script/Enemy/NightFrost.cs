/*
 * Boss component that owns a StateMachine<NightFrost> and provides the frames, flags and
 * frame-loop helpers its states use. Start sets TrackState, widens and hides the CoverCloudPS
 * object, then at once switches to NothingState through setTrack(false). Each Update works out
 * isRendering from the render callback, holds the boss 1.5 units below the main camera's height
 * and runs the current state. setWinState, setTrack and state_set_CloudCovered are how other code
 * moves it between the track, nothing, covered and win states.
 */
using UnityEngine;
public class NightFrost : MonoBehaviour
{
    public StateMachine<NightFrost> m_pStateMachine;//状态机；  
    public bool track = false;
    public Texture[] coverNightFrostFrames;
    public Texture[] winFrames;
    public Texture[] trackFrames;
    public Texture[] normalFrames;

    public GameObject childObject;

    int index;              // curr frame

    /// <summary>
    /// True when OnWillRenderObject ran since the previous Update; RacingState uses it to gate its
    /// sound.
    /// </summary>
    public bool isRendering;

    float lastTime;
    float curtTime;


    // Use this for initialization
    void Start()
    {
        tag = "NightFrost";
        m_pStateMachine = new StateMachine<NightFrost>(this);
        m_pStateMachine.SetCurrentState(NightFrost_TrackState.Instance());
        track = true;

        GameObject cloudPS = GameObject.FindWithTag("CoverCloudPS");
        iTween.ScaleTo(cloudPS.gameObject, new Vector3(cloudPS.gameObject.transform.localScale.x*2.5f, cloudPS.gameObject.transform.localScale.y, cloudPS.gameObject.transform.localScale.z*4f), 0.1f);
        cloudPS.renderer.enabled = false;

        // track ends up false after Start, so the boss idles until something calls setTrack(true).
        setTrack(false);
    }
    /// <summary>
    /// Unity calls this only when a camera is about to render the object, so the timestamp shows
    /// visibility.
    /// </summary>
    void OnWillRenderObject()
    {
        curtTime = Time.time;

    }
    // Update is called once per frame
    void Update()
    {

        // If no render callback changed curtTime since last frame, the two times match and the
        // boss counts as not visible.
        isRendering = (curtTime == lastTime) ? false : true;

        lastTime = curtTime;

        Vector3 position = transform.position;
        position.y = Camera.main.transform.position.y;
        position += new Vector3(0, -1.5f, 0);     // 看上去有高度
        transform.position = position;


        m_pStateMachine.SMUpdate();

    }

    /// <summary>
    /// True enters the win state and false enters the covered state; either way track takes the
    /// argument.
    /// </summary>
    public void setWinState(bool b)
    {
        track = b;
        if (track)
        { m_pStateMachine.ChangeState(NightFrost_Win_State.Instance()); } else { m_pStateMachine.ChangeState(NightFrost_Covered_State.Instance()); }
    }
    public void setTrack(bool b)
    {
        track = b;
        if (track)
        { m_pStateMachine.ChangeState(NightFrost_TrackState.Instance()); } else { m_pStateMachine.ChangeState(NightFrost_NothingState.Instance()); }
    }

    /// <summary>
    /// Uncovering returns to tracking or idling according to the last track value.
    /// </summary>
    public void state_set_CloudCovered(bool isSet)
    {
        if (isSet)
        {
            m_pStateMachine.ChangeState(NightFrost_Covered_State.Instance());
        }
        else if (track)
        {
            m_pStateMachine.ChangeState(NightFrost_TrackState.Instance());
        }
        else
        {
            m_pStateMachine.ChangeState(NightFrost_NothingState.Instance());
        }
    }

    public void loopframe()
    {

        // Both overloads share index at 6 fps, and the texture changes only when the time-derived
        // index moves, so a new array shows after the next index change.
        int curFrames = (int)(Time.time * 6f) % coverNightFrostFrames.Length;

        if (index != curFrames)
        {
            index = curFrames;
            renderer.material.mainTexture = coverNightFrostFrames[index];
        }

    }
    public void loopframe(Texture[] frames)
    {

        int curFrames = (int)(Time.time * 6f) % frames.Length;

        if (index != curFrames)
        {
            index = curFrames;
            renderer.material.mainTexture = frames[index];
        }

    }
    public StateMachine<NightFrost> GetFSM()
    {

        return m_pStateMachine;
    }
}
