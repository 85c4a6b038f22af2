/*
 * Joystick selection for the in-game view. Start clears most of AboutKey's view flags, sets
 * isAchievementV, zeroes toolCode and marks isFirstComing. While isGameV is set, each Update uses
 * axis 2 to cycle toolCode through 0, 1 and 2. While isPauseV is set, it uses axis 1 to cycle
 * pauseBtnCode the same way. Each direction has a latch from the previous frame, so holding the
 * stick moves only one step.
 */
using UnityEngine;

public class GameViewKEY : MonoBehaviour
{
    private int orgValue = 0;
    private int pauseValue = 0;
    private int[] pasueVBtn = { 0, 1, 2 };
    private bool isF = false;
    private bool isT = false;
    private bool isX = false;
    private bool isY = false;
    public static bool isCanUseFly700=false;

    public static bool isChangeScene = false;

    public static bool isFirstComing = false;
    public static bool isFuckNiMeiDE = false;

    // Use this for initialization
    void Start()
    {
        AboutKey.isCanPauseV = false;
        AboutKey.isAchievementV = true;
        AboutKey.isPauseV = false;
        AboutKey.isCanFlyCar = false;
        AboutKey.isReviveV = false;
        AboutKey.isGameV = false;
        AboutKey.isMenuV = false;
        AboutKey.isGameOverV = false;
        AboutKey.isCountDown = false;
        AboutKey.isBackV = false;
        AboutKey.toolCode = 0;
        isFirstComing = true;

    }
    public static bool isGetRetainV = false;
    // Update is called once per frame
    void Update()
    {
        if (AboutKey.isGameV)
        {
            if (Input.GetAxis("Joy1 Axis 2") > 0.5 && !isT)
            {
                // A value above 0.5 steps forward and wraps 2 to 0; one below -0.5 steps back and
                // wraps 0 to 2. isT and isF hold last frame's state, so only the first frame of a
                // push counts.
                orgValue++;
                if (orgValue > 2)
                {
                    orgValue = 0;
                }
                AboutKey.toolCode = orgValue;
            }
            if (Input.GetAxis("Joy1 Axis 2") > 0.5)
            {
                isT = true;
            }
            else
            {
                isT = false;
            }
            if (Input.GetAxis("Joy1 Axis 2") < -0.5)
            {
                if (!isF)
                {
                    orgValue--;
                    if (orgValue < 0)
                    {
                        orgValue = 2;
                    }
                    else
                    {
                    }
                    AboutKey.toolCode = orgValue;
                }
                Debug.Log(" = = " + orgValue);
            }
            if (Input.GetAxis("Joy1 Axis 2") < -0.5)
            {
                isF = true;
            }
            else
            {
                isF = false;
            }
        }
        // The pause menu keeps its own counter and latches (isX, isY), so its selection stays
        // separate from the tool selection.
        if (AboutKey.isPauseV)
        {
            if (Input.GetAxis("Joy1 Axis 1") > 0.5 && !isX)
            {
                pauseValue++;
                if (pauseValue > 2)
                {
                    pauseValue = 0;
                }
                else
                {
                }
                AboutKey.pauseBtnCode = pauseValue;
            }
            if (Input.GetAxis("Joy1 Axis 1") > 0.5)
            {
                isX = true;
            }
            else
            {
                isX = false;
            }
            if (Input.GetAxis("Joy1 Axis 1") < -0.5)
            {
                if (!isY)
                {
                    pauseValue--;
                    if (pauseValue < 0)
                    {
                        pauseValue = 2;
                    }
                    else
                    {
                    }
                    AboutKey.pauseBtnCode = pauseValue;
                }
                Debug.Log(" = = " + orgValue);
            }
            if (Input.GetAxis("Joy1 Axis 1") < -0.5)
            {
                isY = true;
            }
            else
            {
                isY = false;
            }
        }
    }
}
