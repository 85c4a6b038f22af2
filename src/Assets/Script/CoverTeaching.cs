/*
 * Flies a tutorial cloud from the BtnCloudPS marker to the CoverCloudPS marker. On arrival it
 * hides itself and sets the sun's covered state, then after 10 seconds it uncovers the sun and
 * updates BtnCloud's Num_coverCloud. Covered_Sun accepts either a Sun or a TeachingSun component
 * on the Sun-tagged object.
 */
using UnityEngine;

public class CoverTeaching : MonoBehaviour {
	GameObject sun;
	private float trackStep = 23;
	float creatTime;
	// Use this for initialization
	void Start () {
		if(GameObject.FindWithTag("Audio")) {
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.cloud_use);}

		GameObject movePS = GameObject.FindWithTag("BtnCloudPS");
		transform.position = movePS.transform.position;
		
		sun = GameObject.FindWithTag("Sun");
		// Speed is fixed once here as the sun's z velocity plus 10, so the cloud closes on the sun
		// at 10 units/s while that velocity holds.
		trackStep = sun.rigidbody.velocity.z + 10;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 parentPos = GameObject.FindWithTag("CoverCloudPS").transform.position;
		Vector3 v = parentPos - transform.position;
		v = v.normalized * trackStep * Time.deltaTime;
		Vector3 lpos = transform.position;
		lpos += v;
		transform.position = lpos;

		if(Vector3.Distance(parentPos, transform.position) < 0.2f) {
			if(trackStep > 0) {
				trackStep = 0;
				creatTime = Time.time;
				// This cloud stops rendering on arrival but stays alive for the 10-second timer.
				renderer.enabled = false;
				Covered_Sun(true);
			}
			if(Time.time - creatTime >= 10) {
				Destroy();
			}
		}
	}
	
	void Destroy()
	{
		// Uncovering is requested before Num_coverCloud is decremented, so Covered_Sun's zero
		// check sees a count that still includes this cloud.
		Covered_Sun(false);
		
		GameObject obj = GameObject.FindWithTag("BtnCloud");
		BtnCloud btn = obj.GetComponent<BtnCloud>();
		btn.Num_coverCloud --;
		
		Destroy(gameObject);

	}
	
	//被云彩遮住太阳的状态
	void Covered_Sun(bool isCovered)
	{
		GameObject obj = GameObject.FindWithTag("BtnCloud");
		BtnCloud btn = obj.GetComponent<BtnCloud>();
		if(btn.Num_coverCloud == 0 || isCovered) {
			GameObject obj2 = GameObject.FindWithTag("Sun");
			Sun sun = obj2.GetComponent<Sun>();
			if (sun != null)
				sun.state_set_CloudCovered(isCovered);
			else
			{
				 //教学关卡的时候用的是TeachingSun
				 TeachingSun teachingSun = GameObject.FindWithTag("Sun").GetComponent<TeachingSun>();
				 teachingSun.state_set_CloudCovered(isCovered);
			}
		}

	}
	
	public void Move()
    {
		const float stop_RatioTime = 0.8f;
		float multi = 12;
		
		// Twelvefold, then 0.85 of that in scaleTail, gives 10.2 times the starting x and z.
		iTween.ScaleTo(gameObject, iTween.Hash("time", stop_RatioTime*0.5f, "x", gameObject.transform.localScale.x*multi, "z", gameObject.transform.localScale.z*multi, "EaseType","linear", "oncomplete", "scaleTail"));
	}
	
	void scaleTail()
    {
		const float stop_RatioTime = 0.8f;
		float multi = 0.85f;
		
		iTween.ScaleTo(gameObject, iTween.Hash("time", stop_RatioTime*0.5f, "x", gameObject.transform.localScale.x*multi, "z", gameObject.transform.localScale.z*multi, "EaseType","linear"));
	}
}
