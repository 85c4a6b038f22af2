/*
 * Splash sequence: after a two-second wait it loads the "start" scene asynchronously. Update then
 * shrinks the logo and its back layer to half size over 0.5 s. LoadGameMenu opens "cartoon" on
 * first launch and "menu" afterwards.
 */
using UnityEngine;
using System.Collections;

public class LogoController : MonoBehaviour {

    public GameObject logo;
    public GameObject logoBack;
    public GameObject logoSweepLight;

    private bool loadFinish = false;
    private bool sweepTwice = false;
    private bool noScale = true;

    // Use this for initialization
    IEnumerator Start()
    {
        MyApp.Instance();
        yield return new WaitForSeconds(2);
        Application.backgroundLoadingPriority = ThreadPriority.High;
        AsyncOperation async = Application.LoadLevelAsync("start");
        yield return async;
        Debug.Log("Loading complete");

        loadFinish = true;
        SweepTwice();
    }
	
	// Update is called once per frame
	void Update () {
        // noScale is cleared at once, so the tweens start only on the first frame in which both
        // other flags are true.
        if (loadFinish && sweepTwice && noScale)
        {
            noScale = false;
            iTween.ScaleTo(logo, iTween.Hash("time", 0.5f, "scale", logo.transform.localScale / 2.0f, "easetype", iTween.EaseType.easeInBack));
            iTween.ScaleTo(logoBack, iTween.Hash("time", 0.5f, "scale", logoBack.transform.localScale / 2.0f, "easetype", iTween.EaseType.easeInBack));
            // This tween serves only to call LoadGameMenu through oncomplete after 0.5 s.
            iTween.MoveTo(this.gameObject, iTween.Hash("time", 0.5f, "oncomplete", "LoadGameMenu"));
        }
    }

    void SweepTwice()
    {
        sweepTwice = true;
    }

    void LoadGameMenu()
    {
        // A stored value of 0, the default when the key is unset, means first launch. The key is
        // then set to 5, so every later launch goes to "menu".
        int isTeachScene = PlayerPrefs.GetInt("fuckfuck", 0);
        if (isTeachScene == 0)
        {
            Application.LoadLevel("cartoon");
            PlayerPrefs.SetInt("fuckfuck", 5);
        }
        else
        {
            Application.LoadLevel("menu");
        }
        Destroy(this.gameObject);
    }
}
