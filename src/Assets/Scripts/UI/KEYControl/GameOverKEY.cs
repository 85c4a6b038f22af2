/*
 * Joystick selection for the game-over screen. Start marks that screen as the active one in
 * AboutKey. While it stays active, each Update steps a selection among 0, 1 and 2 when axis 1 goes
 * past ±0.5, wrapping at both ends, and publishes it as gameOverBtnCode.
 */
using UnityEngine;

public class GameOverKEY : MonoBehaviour
{

    private int orgValue = 0;
    private bool isF = false;
    private bool isT = false;

    void Start()
    {
        AboutKey.isGameOverV = true;
        AboutKey.isCanPauseV = false;
        AboutKey.isGameV = false;
        AboutKey.isMenuV = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (AboutKey.isGameOverV)
        {
            // isT and isF hold whether each direction was pushed last frame, so one push moves one
            // step instead of one per frame; pushing right from 2 gives 0.
            if (Input.GetAxis("Joy1 Axis 1") > 0.5 && !isT )
            {
                if (orgValue >= 2)
                {
                    orgValue = 0;
                }
                else
                {
                    orgValue++;
                }
                AboutKey.gameOverBtnCode = orgValue;
                
            }
            if (Input.GetAxis("Joy1 Axis 1") > 0.5)
            {
                isT = true;
            }
            else
            {
                isT = false;
            }
            if (Input.GetAxis("Joy1 Axis 1") < -0.5)
            {

                if (!isF)
                {
                    
                    if (orgValue <= 0)
                    {
                        orgValue = 2;
                    }
                    else
                    {
                        orgValue--;
                    }
                    AboutKey.gameOverBtnCode = orgValue;
                }
                Debug.Log(" = = " + orgValue);
            }
            
            if (Input.GetAxis("Joy1 Axis 1") < -0.5)
            {
                isF = true;
            }
            else
            {
                isF = false;
            }
        }
	
    }
}
