/*
 * Singleton chase state. On entry the z speed is topSpeedX + 6 + addSpeedX. For the first 3 s it
 * plays trackFrames at topSpeedX + 3 + addSpeedX and plays the pursue sound once if the boss is
 * visible. After that it plays normalFrames at topSpeedX + addSpeedX. It goes back to TrackState
 * once the player is more than 32 units ahead in z, and after 16 s it changes to itself.
 */
using UnityEngine;

public class NightFrost_RacingState : State<NightFrost>
{
    float enterTime;
    private static NightFrost_RacingState instance;
    Vector3 tempVec3;

    bool audioPlay;

    public NightFrost_RacingState()
    {

    }

    public static NightFrost_RacingState Instance()
    {
        if (instance == null)
            instance = new NightFrost_RacingState();

        return instance;
    }

    public override void Enter(NightFrost Entity)
    {
        audioPlay = false;
        tempVec3 = Entity.transform.position;

        // x and y come from the velocity at entry and are reused by Execute, which only rewrites
        // z.
        tempVec3 = Entity.rigidbody.velocity;
        tempVec3.z = MyValues.topSpeedX + 6;
        tempVec3.z += MyValues.addSpeedX;

        Entity.rigidbody.velocity = tempVec3;
        enterTime = Time.time;

        

    }

    public override void Execute(NightFrost Entity)
    {
        GameObject player = GameObject.FindWithTag("Player");

        // The player's local z is compared with the boss's world z.
        float distace = player.transform.localPosition.z - Entity.transform.position.z;

        if (distace > 32f)
        {
            Entity.GetFSM().ChangeState(NightFrost_TrackState.Instance());
            return;
        }

        // This is tested before the 3 s branch, so the 16 s restart wins.
        if (Time.time - enterTime > 16f)
        {
            // restart racing
            Entity.GetFSM().ChangeState(NightFrost_RacingState.Instance());
            return;
        }
        
        if (Time.time - enterTime > 3f)
        {
            // running
            audioPlay = false;
            Entity.loopframe(Entity.normalFrames);

            tempVec3.z = MyValues.topSpeedX;
            tempVec3.z += MyValues.addSpeedX;
            Entity.rigidbody.velocity = tempVec3;


        }
        else
        {
            // The sound plays only while the boss is rendered, and audioPlay limits it to once
            // during the opening 3 s.
            if (!audioPlay && Entity.isRendering)
            {
                audioPlay = true;
                Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
                audio.PlayOneShot((int)sound_type.frost_pursue);
            }


            Entity.loopframe(Entity.trackFrames);

            tempVec3.z = MyValues.topSpeedX + 3;
            tempVec3.z += MyValues.addSpeedX;
            Entity.rigidbody.velocity = tempVec3;
        }
    }

    public override void Exit(NightFrost Entity)
    {
    }
}
