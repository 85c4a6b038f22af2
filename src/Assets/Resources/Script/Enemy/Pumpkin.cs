/*
 * Roadside pumpkin enemy run by the integer foeState in Update. State 0 animates until the camera
 * is within foeActiveDis; 1 moves at sunFlowerSpeed; 2 plays the hit animation; 3 waits for
 * foeDestroyDis; 5 plays the pressed animation, then returns to 1; 6 stands still, plays the
 * rooting frames once, then loops swapFrames. OnTriggerEnter picks the transition from the other
 * collider's layer, and HitACar and FlowerPressed set up the hit and pressed states. Pumpkins
 * started before TempValue.dis reaches 600 are destroyed.
 */
using UnityEngine;

public class Pumpkin : MonoBehaviour
{

    public bool isRendering;
    float lastTime;
    float curtTime;


    public Texture[] frames;
    public Texture[] hitFrames;
    public Texture[] pressedFrames;

    public Texture[] stayFrames;
    bool isRooted;
    /// <summary>
    /// Latched true once the rooting frames reach their last index; after that swapFrames take
    /// over.
    /// </summary>
    bool nextFrameBegain;
    public Texture[] swapFrames;

    public float framesPerSecond = 10f;
    public float hitFramesPerSecond = 10f;
    int index;              // curr frame
    float dTime;



    /// <summary>
    /// Defaults to 0, the waiting state.
    /// </summary>
    int foeState;

    // Use this for initialization
    void Start()
    {
        if(TempValue.dis < 600)
        {
            // Destroy takes effect after this frame, so the rest of Start still runs.
            Destroy(gameObject);
            Debug.Log("destroy Pumpkin");
        }

        // With no parent, the localPosition read in Update is the world position.
        transform.parent = null;
        nextFrameBegain = false;

        int range = 20;
        float base_fps = 1f;
        // fuzzy is a multiple of 5 from 0 to 100, so both rates gain 0–1 fps: Random.value 0.43
        // gives round(8.6) = 9, then 45, then +0.45 fps.
        int fuzzy = (int)Mathf.Round(Random.value * range) * (100 / range);

        framesPerSecond = framesPerSecond + fuzzy / 100f * base_fps;
        hitFramesPerSecond = hitFramesPerSecond + fuzzy / 100f * base_fps;
    }
    void OnWillRenderObject()
    {
        curtTime = Time.time;

    }

    // Update is called once per frame
    void Update()
    {

        isRendering = (curtTime == lastTime) ? false : true;

        lastTime = curtTime;

        // A pumpkin that falls below -15, for example after a hit launch, is removed in any state.
        if (gameObject.transform.localPosition.y < -15f)
        {
            Destroy(gameObject);
        }

        switch (foeState)
        {
            case 0:
                LoopFrame();
                // 到一定范围后激活
                float distance = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
                // distance is pumpkin z minus camera z, so it shrinks as the camera approaches.
                if (distance < MyValues.foeActiveDis)
                {
                    foeState = 1;
                }
                break;
            case 1:
                LoopFrame();

                Vector3 tempVec3 = rigidbody.velocity;
                tempVec3.z = MyValues.sunFlowerSpeed;
                rigidbody.velocity = tempVec3;
                break;
            case 2:
                HitFrame();
                break;
            case 5:
                LoopPressedFrame();
                break;
            case 6:
                // Velocity is zeroed every frame while rooted.
                rigidbody.velocity = new Vector3(0f, 0f, 0f);
                rootingFrame();
                if (nextFrameBegain)
                {
                    LoopFrame(swapFrames);
                }
                break;
            case 3:
                distance = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
                if (distance < MyValues.foeDestroyDis)
                {
                    Destroy(gameObject);
                }
                break;
            default:
                break;

        }
    }

    void LoopFrame()
    {
     
        // All loops share index with the state animations, so a loop resumes from a time-derived
        // frame, not from 0.
        int curFrames = (int)(Time.time * framesPerSecond) % frames.Length;

        if (index != curFrames)
        {
            index = curFrames;
            renderer.material.mainTexture = frames[index];
        }

    }
    void LoopFrame(Texture[] tempFrames)
    {

        int curFrames = (int)(Time.time * framesPerSecond) % tempFrames.Length;

        if (index != curFrames)
        {
            index = curFrames;
            renderer.material.mainTexture = tempFrames[index];
        }

    }



    /// <summary>
    /// Stops the pumpkin, resets frame timing for the pressed animation and tells the chassis
    /// carPressedNoAction.
    /// </summary>
    public void FlowerPressed()
    {
        rigidbody.velocity = new Vector3(0f, 0f, 0f);

        index = 0;
        dTime = 0f;
        foeState = 5;
        GameObject chassis = GameObject.FindWithTag("ColliderChassis");
        Chassis carchassis = chassis.GetComponent<Chassis>();
        carchassis.carPressedNoAction();

    }

    // frame
    void LoopPressedFrame()
    {
        // Fixed at 12 fps; this local hides the randomized field.
        float framesPerSecond = 12f;
        dTime += Time.deltaTime;
        // Basic frame rate stepping
        if (dTime >= 1f / framesPerSecond)
        {
            dTime -= 1f / framesPerSecond;

            // The texture is set before the increment, so every pressed frame shows, starting with
            // 0; after the last one the pumpkin moves again.
            renderer.material.mainTexture = pressedFrames[index];
            if (++index >= pressedFrames.Length)
            {
                foeState = 1;
            }

        }
    }

    void HitFrame()
    {

        // HitACar already showed frame 0, so the index advances before display here; after the
        // last frame the object is destroyed.
        dTime += Time.deltaTime;
        // Basic frame rate stepping
        if (dTime >= 1f / hitFramesPerSecond)
        {
            dTime -= 1f / hitFramesPerSecond;
            // Next index
            if (++index >= hitFrames.Length)
            {
                Destroy(gameObject);
                foeState = 3;
                return;
            }

            renderer.material.mainTexture = hitFrames[index];
        }
    }

    void OnTriggerEnter(Collider other)
    {

        // Every trigger contact, on any layer, first moves the first child to layer 31.
        transform.GetChild(0).gameObject.layer = 31;

        // Layer 19 roots the pumpkin once; isRooted blocks repeats.
        if (other.gameObject.layer.Equals(19) && !isRooted)
        {
            isRooted = true;
            foeState = 6;

            if (isRendering)
            {
                Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();

                audio.PlayOneShot((int)sound_type.pumpkin_happyness);
            }

        }
        // Layers 8 and 18 count only when at least 2 s have passed since TempValue.noHarmTime.
        if (other.gameObject.layer.Equals(8) && Time.time - TempValue.noHarmTime >= 2f)
        {
            HitACar();

            Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();

            audio.PlayOneShot((int)sound_type.pumpkin_hit);
        }

        if (other.gameObject.layer.Equals(18) && Time.time - TempValue.noHarmTime >= 2f)
        {
            FlowerPressed();

            Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();

            audio.PlayOneShot((int)sound_type.pumpkin_hit);
        }

    }

    void rootingFrame()
    {
        // When the time-derived index lands on the last stay frame, nextFrameBegain latches and
        // stayFrames stop updating; at high rates, middle frames can be skipped.
        int curFrames = (int)(Time.time * framesPerSecond) % stayFrames.Length;

        if (index != curFrames && !nextFrameBegain)
        {
            index = curFrames;
            renderer.material.mainTexture = stayFrames[index];
            if(curFrames == stayFrames.Length-1)
            {
                nextFrameBegain = true;
            }
        }

    }
    public void HitACar()
    {
        // Hits are counted in PlayerPrefs only when IsPushingTheAchievement(19) returns true.
        if (PublicClass.IsPushingTheAchievement(19))
        {
            PlayerPrefs.SetInt("pumpkinHitTimes", PlayerPrefs.GetInt("pumpkinHitTimes", 0) + 1);
        }

        foeState = 2;   //hit
        // frame;
        index = 0;
        dTime = 0f;
        renderer.material.mainTexture = hitFrames[index];

        // Launched up and forward while state 2 animates; the end of hitFrames or the y < -15
        // check removes it.
        rigidbody.velocity = new Vector3(0f, 20f, 13f);

        int childCount = gameObject.transform.childCount;
        // Only direct children are visited; the pumpkin's own collider is left as it is.
        for (int i = 0; i < childCount; i++)
        {
            GameObject tempChild = gameObject.transform.GetChild(i).gameObject;
            if (tempChild.collider != null)
            {
                tempChild.collider.enabled = false;
            }
        }

        MessageDispatcher.Instance().DispatchMessage(0f, 0, MsgSender.myCar, (int)CarNormalAccMsgType.stop, null);        // 太阳花碰撞后的效果变成了一个消息
    }
}
