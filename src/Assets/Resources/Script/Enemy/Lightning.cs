/*
 * A trigger zone that makes the rain cloud boss strike through RainBoss.LightningBegin. A layer 23
 * collider entering causes a strike and plays a sound. Staying inside causes another strike every
 * seven seconds. Leaving resets the timer.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
    GameObject rainBoss;
    RainBoss rain;
    float enterTime;
    // Use this for initialization
    void Start()
    {
        rainBoss = GameObject.FindWithTag("RainCloud");
        rain = rainBoss.GetComponent<RainBoss>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.layer == 23)
        {

            rain.LightningBegin();
            enterTime = Time.time;

            Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
            audio.PlayOneShot((int)sound_type.rain_lightning);
        }

    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == 23)
        {
            // enterTime is reset after each strike, so strikes repeat at most once per 7 s while
            // the collider stays inside.
            if(Time.time - enterTime >= 7f)
            {
                rain.LightningBegin();
                enterTime = Time.time;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Any collider leaving resets the timer, not only one on layer 23.
        enterTime = Time.time;
    }
}
