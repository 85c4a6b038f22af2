/*
 * When Escape (the Android back key) is pressed, it gets the current Android activity through
 * UnityPlayer and calls its closeApp method with 0; the using blocks release both Java references.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (var AndroidPlayer = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    AndroidPlayer.Call("closeApp", 0);
                }
            }
        }
    }
}
