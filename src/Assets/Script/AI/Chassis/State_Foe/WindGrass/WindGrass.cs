/*
 * Grass obstacle that animates, then drifts along z at half the sunflower speed once the camera is
 * within foeActiveDis. When touched on layer 8 or 18 it plays its hit frames once and then drifts
 * again. foeState is a plain int: 0 waiting, 1 moving, 2 hit, 3 removal once passed, and 6 doing
 * nothing. While off screen it is destroyed if any Stone2Corn-tagged object exists.
 */
using UnityEngine;

public class WindGrass : MonoBehaviour
{
	public bool isRendering = false;
	private float lastTime = 0.0f;
	private float curtTime = 0.0f;
	
	public Texture[] normalFrames;
	public Texture[] hitFrames;
	
	public float framesPerSecond = 5.0f;
	
	private int index = 0;
	
	private float dTime = 0.0f;
	
	private int foeState = 0;
	
	private GameObject propertyObj;
	
	void Start ()
	{
		// Destroy takes effect at the end of the frame, so the rest of Start still runs.
		if(TempValue.dis<300)
		{
			GameObject.Destroy(gameObject);
			Debug.Log("destroy WindGrass");
		}
		
		gameObject.layer = 15;
		transform.parent = null;
		
		
		int differTempNum = 20;
		float maxDiffernum = 1.0f;
		
		// Random.value 0.62 gives round(12.4) = 12, times 5 is 60, which adds 0.6 frames per
		// second. The range is 0 to 1.
		int rand = (int)Mathf.Round(Random.value*differTempNum) * (100/differTempNum);
		framesPerSecond += rand/100.0f * maxDiffernum;
		
		
		
		propertyObj = GameObject.FindWithTag ("PropertyAppend");
		if(propertyObj)
		{
			PropertyAppend property = propertyObj.GetComponent<PropertyAppend>();
			if(property.append_feature == CarFeatures.feature_sheltergrass)
			{
				// With the sheltergrass car feature, the child starts on layer 30, the same layer
				// that any contact sets in OnTriggerEnter.
				transform.GetChild(0).gameObject.layer = 30;
			}
		}
	}
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
	
	void Update ()
	{
		isRendering = curtTime != lastTime ? true : false;
		lastTime = curtTime;
		
		if(!isRendering)
		{
			if(GameObject.FindWithTag ("Stone2Corn"))
			{
				GameObject.Destroy(gameObject);
			}
		}
		
		switch(foeState)
		{
		case 0:
			LoopFrame(normalFrames);  
			
			float dis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
			if(dis < MyValues.foeActiveDis)
			{
				foeState = 1;
			}
			break;
		case 1:
			LoopFrame(normalFrames);  
			
			
			Vector3 tempVec3 = gameObject.GetComponent<Rigidbody>().velocity;
			tempVec3.z = MyValues.sunFlowerSpeed * 0.5f;
			GetComponent<Rigidbody>().velocity = tempVec3;
			break;
		case 2:
			LoopPressedFrame();  
			break;
		case 6:
			break;
		case 3:
			dis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
			if(dis < MyValues.foeDestroyDis)
			{
				GameObject.Destroy(gameObject);
			}
			break;
		}
	}
	
	void LoopFrame(Texture[] tempFrames)  
	{
		int newIndex = (int) (Time.time * framesPerSecond) % tempFrames.Length;
		if(index != newIndex)
		{
			index = newIndex;
			GetComponent<Renderer>().material.mainTexture = tempFrames [index]; 
		}
	}
	
	
	void LoopPressedFrame()
	{
		// A local 5 frames per second shadows the field, so the hit frames ignore the randomized
		// rate.
		float framesPerSecond = 5f;
		dTime += Time.deltaTime;
		if ( dTime >= 1.0f / framesPerSecond)
		{
			dTime -= 1.0f / framesPerSecond;
			
			GetComponent<Renderer>().material.mainTexture = hitFrames [index]; 
			
			
			index ++;
			if (index>= hitFrames.Length )
			{
				foeState = 1;
			}
		}
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		transform.GetChild(0).gameObject.layer = 30;
		
		if(other.gameObject.layer.Equals(8)
			 ||
			 other.gameObject.layer.Equals(18))
		{
			//成就
			if(PublicClass.IsPushingTheAchievement(18))
			{
				PlayerPrefs.SetInt("grassStumbleTimes", PlayerPrefs.GetInt("grassStumbleTimes", 0) + 1);
			}
			HitACar();
			
			Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
			audio.PlayOneShot((int)sound_type.grass_hit);
		}
	}
	
	public void HitACar ()
	{
		// Only index is reset here; dTime keeps any leftover from an earlier hit.
		foeState = 2;
		index = 0;
	}
	
}
