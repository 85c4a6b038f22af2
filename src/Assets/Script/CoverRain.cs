/*
 * Flies a rain cloud from the BtnCloudPS marker to the PScoverrain marker, animating it on the
 * way. On arrival it covers the RainCloud boss for 10 seconds and then removes itself. Covered_Sun
 * and Destroy share BtnRain's Num_coverCloud counter with the other clouds. Move and scaleTail
 * form an iTween chain that enlarges the cloud.
 */
using UnityEngine;

public class CoverRain : MonoBehaviour {
	public Texture[] rainAnim;
	int index = 0;
	private float trackStep = 23;
	float creatTime;

	GameObject boss;
	// Use this for initialization
	void Start () {
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.wind_use);

		GameObject movePS = GameObject.FindWithTag("BtnCloudPS");
		transform.position = movePS.transform.position;
		
		boss = GameObject.FindWithTag("RainCloud");
		// When the cloud is far from the boss, its speed is the boss's z velocity plus a tenth of
		// the gap: a gap of 50 and a velocity of 10 give 15 units/s. When it is nearer, the speed
		// is the gap plus 6, so a gap of 20 gives 26.
		if(Vector3.Distance(boss.transform.position, transform.position) > 30) {
			trackStep = boss.rigidbody.velocity.z + Vector3.Distance(boss.transform.position, transform.position) * 0.1f;
		}
		else {
			trackStep = Vector3.Distance(boss.transform.position, transform.position) * 1.0f + 6;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(TempValue.willOver) {
			Destroy(gameObject);
			return;
		}
		
		Vector3 parentPos = GameObject.FindWithTag("PScoverrain").transform.position;
		Vector3 v = parentPos - transform.position;
		v = v.normalized * trackStep * Time.deltaTime;
		Vector3 lpos = transform.position;
		lpos += v;
		transform.position = lpos;
		
		loopframe(rainAnim);

		if(Vector3.Distance(parentPos, transform.position) < 0.2f) {
			// Zeroing trackStep on first arrival stops the movement and also makes this block run
			// only once. creatTime then anchors the 10-second lifetime.
			if(trackStep > 0) {
				trackStep = 0;
				creatTime = Time.time;
				Covered_Sun(true);
			}
			
			if(Time.time - creatTime >= 10) {
				Destroy();
			}
		}
	}
	
	public void	loopframe(Texture[] frames)
	{
	   int tmpIndex = (int)(Time.time * 12) % frames.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = frames[index];
		}
	}
	
	void Destroy()
	{
		
		GameObject obj = GameObject.FindWithTag("BtnRain");
		BtnRain btn = obj.GetComponent<BtnRain>();
		btn.Num_coverCloud--;
		
		Covered_Sun(false);
		Destroy(gameObject);
	}
	
	void Covered_Sun(bool isCovered)
	{
		GameObject obj = GameObject.FindWithTag("BtnRain");
		BtnRain btn = obj.GetComponent<BtnRain>();
		// Covering is always passed on to the boss, but uncovering is passed on only at a zero
		// count, so overlapping clouds keep the boss covered until the last one leaves.
		if(btn.Num_coverCloud == 0 || isCovered) {
			GameObject obj2 = GameObject.FindWithTag("RainCloud");
			RainBoss rainBoss = obj2.GetComponent<RainBoss>();
			
			rainBoss.state_set_CloudCovered(isCovered);
		}
	}
	
	public void Move()
    {
		const float stop_RatioTime = 0.8f;
		float multi = 12;
		
		// Grows x and z twelvefold in 0.4 s. iTween then calls scaleTail by name, which shrinks
		// the cloud to 0.4 of that size, leaving 4.8 times the starting scale.
		iTween.ScaleTo(gameObject, iTween.Hash("time", stop_RatioTime*0.5f, "x", gameObject.transform.localScale.x*multi, "z", gameObject.transform.localScale.z*multi, "EaseType","linear", "oncomplete", "scaleTail"));
	}
	
	void scaleTail()
    {
		const float stop_RatioTime = 0.8f;
		float multi = 0.4f;
		
		iTween.ScaleTo(gameObject, iTween.Hash("time", stop_RatioTime*0.5f, "x", gameObject.transform.localScale.x*multi, "z", gameObject.transform.localScale.z*multi, "EaseType","linear"));
	}
}
