/*
 * Singleton idle state for NightFrost: Enter and Exit do nothing, and each Execute zeroes the
 * boss's z velocity while keeping x and y.
 */
using UnityEngine;

public class NightFrost_NothingState : State<NightFrost>
{
    /// <summary>
    /// One shared instance serves every NightFrost.
    /// </summary>
    private static NightFrost_NothingState instance;
    public NightFrost_NothingState()
    {

    }

    public static NightFrost_NothingState Instance()
    {
        if (instance == null)
            instance = new NightFrost_NothingState();

        return instance;
    }

    public override void Enter(NightFrost Entity)
    {
    }

    public override void Execute(NightFrost Entity)
    {
        Vector3 posi = Entity.transform.position;

        Vector3 speed = Entity.rigidbody.velocity;
        speed.z = 0f;
        Entity.rigidbody.velocity = speed;
    }
 
    public override void Exit(NightFrost Entity)
    {

    }
}
