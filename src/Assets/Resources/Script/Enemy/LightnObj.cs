/*
 * A lightning bolt that starts at the rain cloud, plays a lightning sound and tilts toward the
 * player's z side. For half a second it homes on the player at 30 units per second while cycling
 * its frames, then destroys itself. If a PropertyAppend object has the lightning-rod feature, its
 * collider is disabled, so contact cannot fire. Touching a layer 23 collider sends bigStumpled to
 * the car, spawns hitByLightn and removes the bolt.
 */
using UnityEngine;

public class LightnObj : MonoBehaviour
{
    public GameObject hitByLightn;      // 击中玩家时的动画效果

    public Texture[] LightnAnim;
    float dTime = 0f;
    int index;            // curr frame's index

    float enterTime;
    float trackStep = 30f;

    GameObject propertyObj;

    // Use this for initialization
    void Start()
    {
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.lightning);

        GameObject rainCloud = GameObject.FindWithTag("RainCloud");

        transform.position = rainCloud.transform.position;


        GameObject player = GameObject.FindWithTag("Player");
        // The x tilt is -10 when the player is more than one unit lower in z, 10 when more than
        // one unit higher, and 0 within that band.
        if (player.transform.position.z - transform.position.z < -1f)
        {
            transform.rotation = Quaternion.Euler(-10f, 180f, 90f);
        }
        else if (player.transform.position.z - transform.position.z > 1f)
        {
            transform.rotation = Quaternion.Euler(10f, 180f, 90f);
        }
        else 
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 90f);
        }

        propertyObj = GameObject.FindWithTag("PropertyAppend");
        // Unity object truthiness is false when no object carries the tag, which skips the feature
        // check.
        if (propertyObj)
        {
            PropertyAppend properyAppend = propertyObj.GetComponent<PropertyAppend>();
            if (properyAppend.append_feature == CarFeatures.feature_lightningrod)
            {
                collider.enabled = false;
            }
        }
        enterTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // frame
        loopframe(LightnAnim);

        // The player is looked up every frame, so the bolt follows later movement.
        Vector3 playPposition = GameObject.FindWithTag("Player").transform.position;
        Vector3 dirVec = playPposition - transform.position;        // 逐渐指向玩家
        // Each step has a fixed length regardless of distance: 30 × 0.016 s ≈ 0.48 units per
        // frame.
        dirVec = dirVec.normalized * trackStep * Time.deltaTime;
        Vector3 tempVec = transform.position;
        tempVec += dirVec;
        transform.position = tempVec;
        // Lifetime is measured from Start, so a bolt that never touches the player still
        // disappears after 0.5 s.
        if(Time.time - enterTime>0.5f)
        {
            Destroy(gameObject);
        }
    }

    public void loopframe(Texture[] frames)
    {

        int curFrames = (int)(Time.time * 10f) % frames.Length;

        if (index != curFrames)
        {
            index = curFrames;
            renderer.material.mainTexture = frames[index];
        }

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 23)
        {
            // message concerning
            MessageDispatcher.Instance().DispatchMessage(0f, 0, MsgSender.myCar, (int)CarNormalAccMsgType.bigStumpled, null);
            // Instantiated with no position argument, so the effect uses the prefab's own
            // transform.
            Instantiate(hitByLightn);

            Destroy(gameObject);

        }

    }

}
