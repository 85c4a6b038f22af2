/*
 * A collected rain cloud flies to the rain button's marker while shrinking. When the shrink ends,
 * it credits that button with one cloud, plays the ready sound and destroys itself.
 */
using UnityEngine;

public class Rain : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void Destroy()
	{
		GameObject btnObj = GameObject.FindWithTag("BtnRain");
		BtnRain btn = btnObj.GetComponent<BtnRain>();
		btn.AddCloud ();
		
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().PlayOneShot((int)sound_type.cloud_ready);
		
		Destroy(gameObject);
	}

	public void Move()
	{
		GameObject endPositionObj =  GameObject.FindWithTag("BtnRainPosition");
		Vector3 endTransform = endPositionObj.transform.position;
		float timeScale = 0.8f;
		float scaleFactor = 0.45f;
		iTween.MoveTo(gameObject, iTween.Hash("y", endTransform.y,"z", endTransform.z, "time",timeScale,"EaseType","linear"));  
		// The 0.72 s scale ends before the 0.8 s move. Its oncomplete message "Destroy" runs the
		// parameterless method above, not Object.Destroy.
		iTween.ScaleTo(gameObject, iTween.Hash("time", timeScale*0.9f, "x",gameObject.transform.localScale.x * scaleFactor, "z",gameObject.transform.localScale.z * scaleFactor, "EaseType","linear", "oncomplete","Destroy"));
	}
}
