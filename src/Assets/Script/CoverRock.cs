/*
 * Launches a rock from the BtnCloudPS marker toward the PSrock marker, tilted according to where
 * the GroundPig is. On arrival it sets the pig's covered state and plays a one-shot break
 * animation. After 10 seconds it decrements BtnRock's Num_coverRock and destroys itself. Start
 * fixes the pose and speed, and Update handles the flight, arrival, lifetime and animation.
 */
using UnityEngine;

public class CoverRock : MonoBehaviour {
	public Texture[] RockAnim;
	public Texture[] RockBreak;
	private float trackStep = 30;
	float creatTime;
	public float framesPerSecond;
	float dTime = 0;
	int index = 0;
	// Use this for initialization
	void Start () {
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.stone_use);

		GameObject movePS = GameObject.FindWithTag("BtnCloudPS");
		transform.position = movePS.transform.position;
		
		GameObject obj = GameObject.FindWithTag("GroundPig");
		// d is the pig's z minus the rock's z, and the checks run in order. With d = 5 the first
		// three checks fail and the rock takes the 140-degree pose; any d from -1 to 1 gets 90.
		if(obj.transform.position.z - transform.position.z < -10) {
			transform.rotation = Quaternion.Euler(30f, 180f, 90f);
		}
		else if(obj.transform.position.z - transform.position.z > 9) {
			transform.rotation = Quaternion.Euler(160f, 180f, 90f);
		}
		else if(obj.transform.position.z - transform.position.z < -1) {
			transform.rotation = Quaternion.Euler(50f, 180f, 90f);
		}
		else if(obj.transform.position.z - transform.position.z > 1) {
			transform.rotation = Quaternion.Euler(140f, 180f, 90f);
		}
		else {
			transform.rotation = Quaternion.Euler(90f, 180f, 90f);
		}
		
		// Beyond 20 units, speed is the pig's z velocity plus 0.2 of the gap. Closer in, it is 0.8
		// of the gap plus 18, so a 10-unit gap gives 26.
		if(Vector3.Distance(obj.transform.position, transform.position) > 20) {
			trackStep = obj.rigidbody.velocity.z + Vector3.Distance(obj.transform.position, transform.position) * 0.2f;
		}
		else {
			trackStep = Vector3.Distance(obj.transform.position, transform.position) * 0.8f + 18;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(TempValue.willOver) {
			Destroy(gameObject);
			return;
		}
		
		Vector3 parentPos = GameObject.FindWithTag("PSrock").transform.position;
		Vector3 v = parentPos - transform.position;
		v = v.normalized * trackStep * Time.deltaTime;
		Vector3 lpos = transform.position;
		lpos += v;
		transform.position = lpos;

		if(Vector3.Distance(parentPos, transform.position) < 0.2f) {
			if(trackStep > 0) {
				trackStep = 0;
				creatTime = Time.time;
				Covered_Sun(true);
				// Resetting index and dTime makes the break animation start at its first frame
				// with an empty accumulator right after arrival.
				index = 0;dTime = 0;
			}
			
			if(Time.time - creatTime >= 10) {
				Destroy();
			}
			
			if(trackStep == 0) {
				LoopBrokenFrame();
			}
		}
	}

	/// <summary>
	/// Steps through RockBreak once at 12 fps, using dTime as an accumulator whose leftover time
	/// carries into the next tick. The renderer is hidden after the last frame.
	/// </summary>
	void LoopBrokenFrame()
	{
		framesPerSecond = 12.0f;
		dTime += Time.deltaTime;
		if(dTime >= (1.0f / framesPerSecond))
		{
			dTime -= (1.0f / framesPerSecond);
			renderer.material.mainTexture = RockBreak[index];
			if(++index >= RockBreak.Length)
			{
				renderer.enabled = false;
				dTime = -1;index = 6;
			}
		}
	}
	
	public void	loopframe(Texture[] frames)
	{
	   int tmpIndex = (int)(Time.time * 10) % frames.Length;
		if(index != tmpIndex) {
			index = tmpIndex;
			renderer.material.mainTexture = frames[index];
		}
	}

	void Destroy()
	{
		
		GameObject obj = GameObject.FindWithTag("BtnRock");
		BtnRock btn = obj.GetComponent<BtnRock>();
		// The counter drops before Covered_Sun(false) runs, so the pig is released only when this
		// was the last rock.
		btn.Num_coverRock--;
		
		Covered_Sun(false);
		Destroy(gameObject);
	}
	
	void Covered_Sun(bool isCovered)
	{
		GameObject obj = GameObject.FindWithTag("BtnRock");
		BtnRock btn = obj.GetComponent<BtnRock>();
		if(btn.Num_coverRock == 0 || isCovered) {
			GameObject obj2 = GameObject.FindWithTag("GroundPig");
			GroundPig pig = obj2.GetComponent<GroundPig>();
			
			pig.state_set_CloudCovered(isCovered);
		}
	}
	
	
	public void Move()
    {
		const float stop_RatioTime = 0.8f;
		float multi = 2.5f;
		
        iTween.ScaleTo(gameObject, iTween.Hash("time", stop_RatioTime*0.9f, "x", gameObject.transform.localScale.x*multi, "z", gameObject.transform.localScale.z*multi, "EaseType","linear"));
	}
}
