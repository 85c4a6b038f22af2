/*
 * Sends a covering cloud from the cloud button to the CoverCloudPS marker, covers the sun when it
 * arrives and uncovers it 10 seconds later. BtnCloud.Num_coverCloud counts the live covers, so the
 * sun is uncovered only when the last one leaves. The cloud is removed at once if
 * TempValue.willOver is set.
 */
using UnityEngine;

public class CoverCloud : MonoBehaviour 
{
	GameObject sun;
	float creatTime;

	float trackStep = 23;
	void Start () 
	{
		Audio tempAudio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		tempAudio.PlayOneShot((int)sound_type.cloud_use);

		GameObject GO_CloudBtn = GameObject.FindWithTag("BtnCloudPS");
		transform.position = GO_CloudBtn.transform.position;

		sun = GameObject.FindWithTag("Sun");

		// Travel speed in units per second. From far away, a sun speed of 20 at distance 50 gives
		// 20 + 5 = 25; from near, distance 10 gives 10 + 6 = 16.
		if (Vector3.Distance(sun.transform.position, transform.position) > 30.0f)
		{
			trackStep = sun.rigidbody.velocity.z +  Vector3.Distance(sun.transform.position, transform.position) * 0.1f;
		}
		else 
		{
			trackStep = Vector3.Distance(sun.transform.position, transform.position) * 1.0f + 6;
		}
	}

	void Update () 
	{
		if (TempValue.willOver)
		{
			Destroy(gameObject);
			return;
		}

		Vector3 targetPosition = GameObject.FindWithTag("CoverCloudPS").transform.position;

		Vector3 oldPosition = targetPosition - transform.position;
		oldPosition = oldPosition.normalized * trackStep * Time.deltaTime;
		Vector3 temVec3 = transform.position;
		temVec3 += oldPosition;
		transform.position = temVec3;

		// Arrival is latched by zeroing trackStep, so covering and the timer start happen once,
		// and the cloud then holds its place at the marker.
		if (Vector3.Distance (targetPosition,transform.position) < 0.2f)
		{
			if (trackStep > 0)
			{
				trackStep = 0;
				creatTime = Time.time;
				Covered_Sun(true);
			}
			if (Time.time - creatTime >= 10.0f)
			{
				Destroy();
			}
		}
	}

	void Destroy()
	{
		GameObject GO_CloudBtn = GameObject.FindWithTag("BtnCloud");
		BtnCloud tempBtnCloud = GO_CloudBtn.GetComponent<BtnCloud>();
		tempBtnCloud.Num_coverCloud --;
		Covered_Sun(false);
		Destroy(gameObject);
	}

	void Covered_Sun(bool isCovered)
	{
		GameObject GO_CloudBtn = GameObject.FindWithTag("BtnCloud");
		BtnCloud tempBtnCloud = GO_CloudBtn.GetComponent<BtnCloud>();
		// Covering always applies; uncovering waits until the counter is zero. A Sun component is
		// used when present, otherwise the TeachingSun on the same tag.
		if (tempBtnCloud.Num_coverCloud == 0 || isCovered)
		{
			GameObject GO_Sun = GameObject.FindWithTag("Sun");

			Sun tempSun = GO_Sun.GetComponent<Sun>();
			if(tempSun != null)
			{
				tempSun.state_set_CloudCovered(isCovered);
			}
			else
			{
				TeachingSun tempTeachingSun = GameObject.FindWithTag("Sun").GetComponent<TeachingSun>();
				tempTeachingSun.state_set_CloudCovered(isCovered);
			}
		}
	}

	public void Move()
	{
		float runTime = 0.8f;
		float scaleTimes = 12.0f;
		// Grows x and z 12-fold over 0.4 s; the tween's oncomplete then calls scaleTail, which
		// shrinks them to 85% over another 0.4 s.
		iTween.ScaleTo(gameObject, iTween.Hash("time",runTime * 0.5f,
		                                       "x",gameObject.transform.localScale.x * scaleTimes,"z",gameObject.transform.localScale.z * scaleTimes,
		                                       "EaseType","linear", "oncomplete", "scaleTail"));
	}
	
	void scaleTail()
	{
		float runTime = 0.8f;
		float scaleTimes = 0.85f;
		iTween.ScaleTo(gameObject, iTween.Hash("time",runTime * 0.5f,
		                                       "x",gameObject.transform.localScale.x * scaleTimes,"z",gameObject.transform.localScale.z * scaleTimes,
		                                       "EaseType","linear"));
	}
}
