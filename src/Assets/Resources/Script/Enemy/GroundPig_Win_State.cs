/*
 * Singleton win state for the GroundPig state machine. Enter starts a looping laugh sound, records
 * the entry time and sets z velocity to 30. Execute loops the win frames and, after two seconds,
 * raises TempValue.gameover on every later call. Exit stops the laugh loop.
 */
using UnityEngine;

public class GroundPig_Win_State : State<GroundPig>
{
    private float enterTime;
    private Vector3 tempVec3;

    /// <summary>
    /// One lazily created instance, so enterTime and tempVec3 are shared by every GroundPig that
    /// uses this state.
    /// </summary>
    private static GroundPig_Win_State instance;
    public GroundPig_Win_State()
    {
    }

    public static GroundPig_Win_State Instance()
    {
        if (instance == null)
            instance = new GroundPig_Win_State();

        return instance;
    }

    public override void Enter(GroundPig Entity)
    {

        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();

        audio.PlayLoop((int)sound_type.hog_laugh);
        enterTime = Time.time;

        tempVec3 = Entity.rigidbody.velocity;
        tempVec3.z = 30;
        Entity.rigidbody.velocity = tempVec3;
    }

    public override void Execute(GroundPig Entity)
    {

        Entity.loopframe(Entity.winFrames);

        // Nothing here changes state; the gameover flag is all that ends this phase.
        if (Time.time - enterTime > 2f)
        {
            TempValue.gameover = true;

        }

    }

   
    public override void Exit(GroundPig Entity)
    {
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.StopLoop((int)sound_type.hog_laugh);
    }
}
