/*
 * Flies a moon object toward the BtnMoonPosition marker with iTween while shrinking it. When the
 * scale tween finishes, it credits BtnMoon with a cloud, plays a ready sound and destroys itself.
 */
using UnityEngine;

public class Moon : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// iTween calls this by name as the oncomplete callback; the Destroy(gameObject) inside takes
    /// an argument, so it reaches Object.Destroy, not this method.
    /// </summary>
    void Destroy()
    {


        GameObject moon = GameObject.FindWithTag("BtnMoon");
        BtnMoon btnMoon = moon.GetComponent<BtnMoon>();

        btnMoon.AddCloud();

        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();

        audio.PlayOneShot((int)sound_type.cloud_ready);

        Destroy(gameObject);
    }

    public void Move()
    {
        Vector3 goalPosition = GameObject.FindWithTag("BtnMoonPosition").transform.position;
        float moveTime = 0.8f;
        float scaleRate = 0.45f;
        iTween.MoveTo(gameObject, iTween.Hash("y",goalPosition.y, "z", goalPosition.z,"time", moveTime,"EaseType", "linear"));
        // Scaling lasts 0.72 s against a 0.8 s move, so the callback fires before the move ends; x
        // and z shrink to 45%, and y is left unchanged.
        iTween.ScaleTo(gameObject, iTween.Hash("time", moveTime*0.9f, "x", gameObject.transform.localScale.x*scaleRate, "z", gameObject.transform.localScale.z*scaleRate, "EaseType", "linear","oncomplete","Destroy"));







    }

}
