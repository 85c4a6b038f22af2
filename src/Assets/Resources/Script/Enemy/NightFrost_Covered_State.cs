/*
 * Singleton state for NightFrost while it is covered by cloud. Enter sets TempValue.bossCovered,
 * plays a surprise sound, stops z motion, disables colliders under childObject and moves its first
 * child to layer 31. Execute loops the cover frames. Exit clears the flag, re-enables the child
 * renderer and colliders and puts the first child back on layer 19.
 */
using UnityEngine;

public class NightFrost_Covered_State : State<NightFrost>
{
    float enterTime;

    private static NightFrost_Covered_State instance;
    public NightFrost_Covered_State()
    {

    }

    public static NightFrost_Covered_State Instance()
    {
        if (instance == null)
            instance = new NightFrost_Covered_State();

        return instance;
    }

    public override void Enter(NightFrost Entity)
    {

        // InterceptBtnAnim reads this flag to stop and re-arm its button animation.
        TempValue.bossCovered = true;
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.frost_surprise);

        enterTime = Time.time;


        Vector3 speed = Entity.rigidbody.velocity;
        // topSpeedX × 0 is always zero, so only z velocity is cleared.
        speed.z = MyValues.topSpeedX * 0f;
        Entity.rigidbody.velocity = speed;

        Entity.childObject.transform.GetChild(0).collider.enabled = false;
        // GetComponentInChildren also searches childObject itself, so this may reach a different
        // collider than GetChild(0).
        Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = false;
        Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 31;

    }

    public override void Execute(NightFrost Entity)
    {
        Entity.loopframe();

    }

 

    public override void Exit(NightFrost Entity)
    {
        TempValue.bossCovered = false;

        Entity.childObject.gameObject.renderer.enabled = true;

        Entity.childObject.transform.GetChild(0).collider.enabled = true;
        Entity.childObject.gameObject.transform.GetComponentInChildren<Collider>().enabled = true;
        Entity.childObject.gameObject.transform.GetChild(0).gameObject.layer = 19;
    }
}
