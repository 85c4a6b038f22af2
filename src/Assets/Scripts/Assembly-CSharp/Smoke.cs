/*
 * A smoke puff spawned under the camera animates and drifts toward an end marker with a small
 * random offset. Within 5 s it either arrives or times out. Either way it credits one smoke to the
 * collector matching TempValue.curLandsType and destroys itself.
 */
using UnityEngine;
using System;

public class Smoke : MonoBehaviour 
{
	public Texture[] frames;
	public float framesPerSecond = 12.0f;
	private int index;
	private float bornTime;
	private float trackStep = 5.0f;
	private Vector3 tempV3;
	
	// Use this for initialization
	void Start () 
	{
					
		bornTime = Time.time;
		// Parented to the main camera, so it keeps pace as the camera moves.
		transform.parent = Camera.main.transform;
		
		
		//cycle square
		int nThisRun = 40;
		float fTreatAs = 2.0f;
		// Adds 0 to 2 fps in steps of about 0.05. A value of 0.5 rounds to 20; 20*100/40 = 50;
		// 50/100*2 = 1, giving 13 fps from 12.
		int nRand = (int)Mathf.Round((UnityEngine.Random.value*nThisRun))*100/nThisRun;
		float fRealSpeed = nRand/100.0f*fTreatAs;
		
		framesPerSecond += fRealSpeed;
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().PlayOneShot((int)sound_type.smoke);//smoke rain poof
		
		// A random offset of up to 0.5 per axis, added to the target both for steering and for the
		// arrival check.
		tempV3 = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f),UnityEngine.Random.Range(-0.5f, 0.5f),UnityEngine.Random.Range(-0.5f, 0.5f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.time - bornTime>5.0f){
			DestroyMe();
			return;
		}
		
		int index1 = (int)(Time.time * framesPerSecond) % frames.Length;
		if(index != index1){
			index = index1;
			renderer.material.mainTexture = frames[index];
		}
		
		GameObject SmokeEndPosition = GameObject.FindWithTag("SmokeEndPosition");
		// Land types 1 and 3 aim at the night marker; other types keep the default marker.
		switch (TempValue.curLandsType)
		{
		case 0:
			break;
		case 1:
		{
			SmokeEndPosition = GameObject.FindWithTag("SmokeEndPositionNight");
		}
			break;
		case 2:
			break;
		case 3:
		{
			SmokeEndPosition = GameObject.FindWithTag("SmokeEndPositionNight");
		}
			break;
		}
		
		
		
		
		
		Vector3 tempTransform = SmokeEndPosition.transform.position - transform.position + tempV3;
		// Moves 5 units per second straight toward the offset target. Closer than 0.2 ends the
		// puff.
		tempTransform = tempTransform.normalized*trackStep*Time.deltaTime;
		Vector3 pos = transform.position;
		pos += tempTransform;
		transform.position = pos;
		if(Vector3.Distance(SmokeEndPosition.transform.position + tempV3,transform.position)<0.2f){
			DestroyMe();
		}
	}
	
	private void DestroyMe(){
		//generate Sfx
		switch (TempValue.curLandsType)
		{
		case 0:
		{
			GameObject cloudCollector = GameObject.FindWithTag("CloudCollector");
			CloudCollector cc = cloudCollector.GetComponent<CloudCollector>();
			cc.HaveOneSmoke();
		}
			break;
		case 1:
		{
			GameObject cloudCollector = GameObject.FindWithTag("MoonCollector");
			MoonCollector cc = cloudCollector.GetComponent<MoonCollector>();
			cc.HaveOneSmoke();
		}
			break;
		case 2:
		{
			GameObject cloudCollector = GameObject.FindWithTag("RockCollector");
			RockCollector cc = cloudCollector.GetComponent<RockCollector>();
			cc.HaveOneSmoke();
		}
			break;
		case 3:
		{
			GameObject cloudCollector = GameObject.FindWithTag("RainCollector");
			RainCollector cc = cloudCollector.GetComponent<RainCollector>();
			cc.HaveOneSmoke();
		}
			break;
		}
		
		Destroy(gameObject);		
	}
}
