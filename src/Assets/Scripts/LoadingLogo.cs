/*
 * Plays the loading logo intro. The start graphic fades in from transparent and springs up from a
 * fifth of its size over about two seconds. The back layer sweeps once at 2 s for 1.5 s, and the
 * mask's repeating sweep starts at 4 s.
 */
using UnityEngine;

public class LoadingLogo : MonoBehaviour {

    public GameObject logoStart;
    public SweepLightOrig logoBack;
    public SweepLight logoMask;
	
    // Use this for initialization
	void Start () {
        iTween.FadeFrom(logoStart, iTween.Hash("delay", 0.1f, "time", 1.9f, "alpha", 0));
        iTween.ScaleFrom(logoStart, iTween.Hash("delay", 0.1f, "time", 1.4f, "scale", logoStart.transform.localScale / 5.0f, "easetype", iTween.EaseType.easeOutElastic));

        Invoke("LogoStartSweep", 2);
        Invoke("LogoMaskSweep", 4);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void LogoStartSweep()
    {
        logoBack.sweepTime = 1.5f;
        logoBack.Sweep();
    }

    void LogoMaskSweep()
    {
        logoMask.LoopSweep();
    }
}
