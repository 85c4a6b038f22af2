/*
 * Counts smoke hits toward a full cloud, mirrors the count into TempValue.notFinishedItemCount and
 * shows one of five fill-level frame sets. HaveOneSmoke increments the count and starts a fill
 * animation. When that animation ends, PlayFrame picks the frame set from the count and, once
 * MyValues.smokesPerOneCloud is reached, spawns a Moon that flies to the button. The parent's
 * local y crossing -10 hides the collector or brings it back. While hidden, full clouds are
 * subtracted without spawning, and returning reloads the count through newScene.
 */
using UnityEngine;
using System.Collections;


public class MoonCollector : MonoBehaviour
{

    public GameObject moon;
    float lastPositionY;
    bool isUsing = true;
    int moonCount;

    /// <summary>
    /// Holds frames0..frames4 in order, indexed 0–4 by changeCurFrams.
    /// </summary>
    public ArrayList allFrames;
   public  Texture[] frames;
    public  Texture[] frames0;
    public Texture[] frames1;
    public Texture[] frames2;
    public Texture[] frames3;
    public Texture[] frames4;

    public int curframs;
    int index;              // curr frame
    public float framesPerSecond = 12f;

    float dTime;
    /// <summary>
    /// 4 while the fill animation plays and 0 when idle; only 4 makes Update call PlayFrame.
    /// </summary>
    int moonState;

    /// <summary>
    /// The number of smokes per step to the next frame set.
    /// </summary>
    int framChangeCount;

    // Use this for initialization
    void Start()
    {
        tag = "MoonCollector";

        lastPositionY = transform.parent.localPosition.y;
        moonCount = TempValue.notFinishedItemCount;
        allFrames = new ArrayList();

        allFrames.Add(frames0);
        allFrames.Add(frames1);
        allFrames.Add(frames2);
        allFrames.Add(frames3);
        allFrames.Add(frames4);

        frames = (Texture[])allFrames[curframs];

        // If smokesPerOneCloud were 20, this gives 20/5 + 1 = 5: counts 0–4 use set 0, 5–9 set 1,
        // 15–19 set 3 and 20 set 4.
        framChangeCount = MyValues.smokesPerOneCloud / 5 +1 ;
    }

    // Update is called once per frame
    void Update()
    {

        // lastPositionY records which side of -10 the parent was last seen on, so each branch
        // fires once per crossing.
        if (lastPositionY < -10f)
        {
            if (transform.parent.localPosition.y > -10f)
            {
                newScene();
                isUsing = true;
                renderer.enabled = true;
                lastPositionY = transform.parent.localPosition.y;
            }
        }

        if (lastPositionY > -10f)
        {
            if (transform.parent.localPosition.y < -10f)
            {
                isUsing = false;
                renderer.enabled = false;
                lastPositionY = transform.parent.localPosition.y;

            }
        }

        // frame
        if (moonState == 4)
        {
            PlayFrame();
        }

    }

    void PlayFrame()
    {

        dTime += Time.deltaTime;
        // Basic frame rate stepping
        if (dTime >= 1f / framesPerSecond)
        {
            dTime -= 1f / framesPerSecond;
            // Next index
            if (++index >= frames.Length)
            {
                // The animation has finished, so the collector goes idle and shows the first frame
                // of the set that matches the current count.
                moonState = 0;
                changeCurFrams(moonCount / framChangeCount);
                renderer.material.mainTexture = frames[0];

                if (moonCount >= MyValues.smokesPerOneCloud)
                {
                    // While hidden, no Moon is spawned; a full cloud is simply taken out of the
                    // count.
                    if (!isUsing)
                    {
                        if (moonCount >= MyValues.smokesPerOneCloud)
                        {
                            moonCount -= MyValues.smokesPerOneCloud;

                            // The remainder is capped just below a full cloud, so one animation
                            // yields at most one Moon and extra smokes are dropped.
                            if (moonCount >= MyValues.smokesPerOneCloud) {
                                moonCount = MyValues.smokesPerOneCloud - 1;
                            }
                            TempValue.notFinishedItemCount = moonCount;
                        }
                        return;
                    }
                    GameObject reMoon = (GameObject)Instantiate(moon);
                    Moon moonCmpnt = reMoon.GetComponent<Moon>();

                    // The Moon is parented to the scene root but given this collector's local
                    // position.
                    moonCmpnt.transform.parent = transform.root;
                    moonCmpnt.transform.localPosition = transform.localPosition;

                    moonCmpnt.Move();

                    moonCount -= MyValues.smokesPerOneCloud;

                    if (moonCount >= MyValues.smokesPerOneCloud) {
                        moonCount = MyValues.smokesPerOneCloud - 1;
                    }
                    TempValue.notFinishedItemCount = moonCount;


                    // After spawning, the display restarts from set 0, frame 0.
                    changeCurFrams(0);
                    index = 0;
                    renderer.material.mainTexture = frames[index];

                }
                return;
            }

            renderer.material.mainTexture = frames[index];
        }
    }

    /// <summary>
    /// Restarts the fill animation from frame 0 with no time carried over; setting moonState to 4
    /// lets Update drive it.
    /// </summary>
    void ResetAnim()
    {
        dTime = 0f;
        index = 0;
        moonState = 4;
    }

    public void HaveOneSmoke()
    {

        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        
        audio.PlayOneShot((int)sound_type.moon_fill);

        moonCount += 1;

        TempValue.notFinishedItemCount = moonCount;
        
        // A hidden collector consumes a full cloud at once, with no animation or spawn.
        if (!isUsing)
        {
            if (moonCount >= MyValues.smokesPerOneCloud)
            {
                moonCount -= MyValues.smokesPerOneCloud;
                if (moonCount >= MyValues.smokesPerOneCloud) {
                    moonCount = MyValues.smokesPerOneCloud - 1;
                }
                TempValue.notFinishedItemCount = moonCount;
            }
            return;
        }

        // The animation restarts when a cloud is complete or when idle; a smoke that arrives
        // mid-animation below a full cloud lets it run on.
        if (moonCount >= MyValues.smokesPerOneCloud)
        {
            ResetAnim();

        }
        if (moonState == 0)
        {
            ResetAnim();
        }
    }

    /// <summary>
    /// Called when the collector reappears, so a count changed elsewhere while it was hidden is
    /// picked up.
    /// </summary>
    public void newScene()
    {
        moonCount = TempValue.notFinishedItemCount;

        changeCurFrams(moonCount / framChangeCount);
        renderer.material.mainTexture = frames[0];
    }

    public void changeCurFrams(int num)
    {
        // Only the upper end is clamped; larger counts all show the last set.
        if (num > 4)
        {
            num = 4;
        }

        curframs = num;

        frames = (Texture[])allFrames[curframs];
    }


}
