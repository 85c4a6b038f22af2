/*
 * Singleton state that keeps NightFrost behind and closing in. Enter places it 150 units behind
 * the main camera in z. Execute loops normalFrames and sets z speed from topSpeedX + 5 plus
 * progress through TempValue.dis, capped at 40. When the player is less than 32 units ahead, it
 * switches to RacingState.
 */
using UnityEngine;

public class NightFrost_TrackState : State<NightFrost>
{
    private static NightFrost_TrackState instance;
    public NightFrost_TrackState()
    {

    }

    public static NightFrost_TrackState Instance()
    {
        if (instance == null)
            instance = new NightFrost_TrackState();

        return instance;
    }

    public override void Enter(NightFrost Entity)
    {
        Vector3 position = Entity.transform.position;
        // Only z is reset; x and y stay where they were.
        position.z = Camera.main.transform.position.z - 150f;
        Entity.transform.position = position;


    }

    public override void Execute(NightFrost Entity)
    {
        Entity.loopframe(Entity.normalFrames);

        Vector3 posi = Entity.transform.position;

        GameObject player = GameObject.FindWithTag("Player");

        float distace = player.transform.localPosition.z - Entity.transform.position.z;

        // The switch happens before the speed update, so velocity keeps its last value on that
        // frame.
        if (distace < 32f)
        {
            // accelerate
            Entity.GetFSM().ChangeState(NightFrost_RacingState.Instance());
            return;
        }

        Vector3 speed = Entity.rigidbody.velocity;
        // With topSpeedX 20, dis 300, changeSceneDis 100 and addSpeedX 0, z speed is 20 + 5 + 3 =
        // 28; any sum of 40 or more is cut to 40.
        speed.z = MyValues.topSpeedX + 5f + TempValue.dis/MyValues.changeSceneDis;
        speed.z += MyValues.addSpeedX;
        if (speed.z >= 40f) {
            speed.z = 40f;
        }
        Entity.rigidbody.velocity = speed;


    }

   
    public override void Exit(NightFrost Entity)
    {

    }
}
