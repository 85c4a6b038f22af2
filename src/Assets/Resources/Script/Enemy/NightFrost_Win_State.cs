/*
 * Singleton win state for NightFrost. Enter starts a looping laugh sound, records the time and
 * sets z velocity to 30. Execute loops winFrames and, after two seconds, sets TempValue.gameover
 * on every call. Exit stops the laugh loop.
 */
using UnityEngine;

public class NightFrost_Win_State : State<NightFrost>
{
    public NightFrost_Win_State()
    {

    }
    private float enterTime;

    Vector3 tempVec3;

    /// <summary>
    /// One lazily created instance, so enterTime and tempVec3 are shared by every NightFrost in
    /// this state.
    /// </summary>
    private static NightFrost_Win_State instance;
    public static NightFrost_Win_State Instance()
    {
        if (instance == null)
            instance = new NightFrost_Win_State();

        return instance;
    }


    public override void Enter(NightFrost Entity)
    {

        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();

        audio.PlayLoop((int)sound_type.frost_laugh);

        enterTime = Time.time;

        tempVec3 = Entity.rigidbody.velocity;
        tempVec3.z = 30;
        Entity.rigidbody.velocity = tempVec3;
    }

    public override void Execute(NightFrost Entity)
    {

        Entity.loopframe(Entity.winFrames);

        if (Time.time - enterTime > 2f)
        {
            TempValue.gameover = true;

        }

    }

  
    public override void Exit(NightFrost Entity)
    {

        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.StopLoop((int)sound_type.frost_laugh);
    }
}
