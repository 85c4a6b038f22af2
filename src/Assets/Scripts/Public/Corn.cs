/*
 * Drives one corn pickup. It animates from a shared clock and reacts to a layer-19 hit by popping,
 * freezing, being eaten by the pig or rooting, according to TempValue.curLandsType. When Track is
 * called, it flies to the straw and is scored by Strawed. While TempValue.isProtected is set,
 * corns first play protectedCorn_ready once and then loop the protected frames for the current
 * land type; TempValue.endChange is the shared flag between those stages. Corns not under a
 * CornArr parent remove themselves when they fall behind the camera or drop too low.
 */
using UnityEngine;

public class Corn : MonoBehaviour 
{
	public Texture popCorn;
	public Texture frozenCorn;
	public Texture rootCorn;

	public Texture[] protectedCorn_dusk;
	public Texture[] protectedCorn_rain;
	public Texture[] protectedCorn_ground;
	public Texture[] protectedCorn_night;
	Texture[][] protectedCorn_now;

	public Texture[] protectedCorn_ready;
	public Texture[] frames;
	public float framesPerSecond = 12.0f;
	public float framesPerSecond1 = 24.0f;
	
	int index;
	float dTime;

	private bool track = false;
	float trackStep = 23;

	//pigTrigger
	bool pigTrack = false;

	//popCorn
	public bool isHideCorn = false;
	private bool isPopCorn = false;

	public bool isSmallCorn = true;

	void Start () 
	{
		TempValue.endChange = false;
		index = 0;
		dTime = 0.0f;
		// Indexed by TempValue.curLandsType; the order here is dusk, night, ground, rain, not the
		// field order.
		protectedCorn_now = new Texture[][] {protectedCorn_dusk,
			protectedCorn_night,
			protectedCorn_ground,
			protectedCorn_rain};

		Transform tf = transform.parent;
		if(tf.tag != "CornArr")
		{
			transform.parent = null;
		}
		int tempTime = 40;
		float changeValue = 2F;
		// Adds a random extra speed of 0 to 2 fps in steps of roughly 0.05. Example: a roll of 0.5
		// gives round(20) = 20, then 20*100/40 = 50, so 0.5*2 = 1 is added, making 13 fps.
		int i = (int)(Mathf.Round(Random.value * tempTime))*100/tempTime;
		float temp = ((float)(i)/100)*changeValue;
		framesPerSecond += temp;

		if(isHideCorn)
		{
			renderer.enabled = false;
			gameObject.layer = 27;
		}
		
	}
	void OnTriggerEnter(Collider other)
	{
		// A corn already flying to the straw ignores further triggers.
		if (track)
			return;
		if (isHideCorn && other.gameObject.layer == 27)
		{
			renderer.enabled = true;
			gameObject.layer = (int)EPhysicsLayer.STATIC;
		}
		
		// Layer 20 marks the corn as popped; isPopCorn also stops the idle animation in
		// FixedUpdate.
		if (!TempValue.isProtected && other.gameObject.layer == 19)
		{
			isPopCorn = true;
			gameObject.layer = 20;
			controlCornInlevel(TempValue.curLandsType);
		}
	}
	
	void controlCornInlevel(int levelType)
	{
		Audio tempAudio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		switch (levelType)
		{
		case 0:{
			// Before scaling, forceZ lies within ±0.1 and forceY within about -0.24 to 0.34. Land
			// type 0 therefore throws with up to ±600 sideways and about -1414 to 2014 upward;
			// land type 1 uses the same spread at 1/100 of the force.
			float forceZ = ((Random.value-0.5f))*2 * 10/100;
			float forceY = ((Random.value-0.5f))*2 * 20.0f/ 70.0f + 0.05f;
			float baseForce = 6000.0f;
			forceY *= baseForce;
			forceZ *= baseForce;
			CornAnimInBoss(popCorn,forceY,forceZ);
			tempAudio.PlayOneShot((int)sound_type.corn_popcorn);
		}break;
		case 1:{
			float forceZ = ((Random.value-0.5f))*2 * 10/100;
			float forceY = ((Random.value-0.5f))*2 * 20.0f/ 70.0f + 0.05f;
			float baseForce = 60.0f;
			forceY *= baseForce;
			forceZ *= baseForce;
			CornAnimInBoss(frozenCorn,forceY,forceZ);
			TempValue.cornFreezed ++;
			tempAudio.PlayOneShot((int)sound_type.corn_ice);
		}break;
		case 2:{
			PigTrack();
			tempAudio.PlayOneShot((int)sound_type.corn_be_eaten);
		}break;
		case 3:{
			CornAnimInBoss(rootCorn,0,0);
			tempAudio.PlayOneShot((int)sound_type.corn_growth);
		}break;
		}
	}
	
	void CornAnimInBoss(Texture tempPic, float forceY, float forceZ)
	{
		renderer.material.mainTexture = tempPic;
		if(transform.parent != null)
		{
			Transform tf = transform.parent;
			int len = tf.childCount;
			for(int i=0;i<len;i++)
			{
				GameObject go=tf.GetChild(i).gameObject;
				// Only siblings that have a rigidbody and are still on the STATIC layer are
				// released; the popped corn is already on layer 20, so it is skipped here.
				if(go.rigidbody == null || go.layer != (int)EPhysicsLayer.STATIC)
				{
					continue;
				}
				// XOR clears position Y, position Z and rotation X from FreezeAll, leaving
				// movement only in the Y-Z plane and spin only around X.
				go.rigidbody.constraints = RigidbodyConstraints.FreezeAll^RigidbodyConstraints.FreezePositionY^RigidbodyConstraints.FreezePositionZ^RigidbodyConstraints.FreezeRotationX;
				go.rigidbody.WakeUp();
				
			}
		}
		else
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll^RigidbodyConstraints.FreezePositionY^RigidbodyConstraints.FreezePositionZ^RigidbodyConstraints.FreezeRotationX;
			rigidbody.WakeUp();
		}
		// The force always goes on this corn's own rigidbody, after any siblings are released.
		rigidbody.AddForce(0,forceY,forceZ);
	}
	
	void LoopFrameForOnce(Texture[] frame)
	{
		// Plays the ready frames once at framesPerSecond1. At the end it sets the shared
		// TempValue.endChange, which switches every protected corn to the looping protected
		// frames.
		dTime += Time.deltaTime;
		if (dTime >= 1.0f/ framesPerSecond1) 
		{
			dTime -= 1.0f/ framesPerSecond1;
			renderer.material.mainTexture = frame[index];
			if(++index >= frame.Length)
			{
				TempValue.endChange = true;
				index = 0;
				dTime = 0.0f;
			}
		}
	}
	
	void FixedUpdate () //update -> fixedupdate
	{
		if (transform.parent == null)
		{
			// Only detached corns destroy themselves here; corns kept under a CornArr parent are
			// left to it.
			float disOfzAxis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
			if (disOfzAxis < MyValues.foeDestroyDis || transform.position.y < -10)
			{
				Destroy(gameObject);
			}
		}

		if (!isPopCorn)
		{
			if (!TempValue.isProtected)
			{
				
				if (frames.Length != 0)
				{
					// The frame comes from Time.time, so corns with equal speed stay in step.
					// Example: t 2.5 s, 12 fps and 4 frames give 30 % 4 = 2.
					int temIndex = (int)(Time.time * framesPerSecond) % frames.Length;
					if (index != temIndex)
					{
						index = temIndex;
						renderer.material.mainTexture = frames[index];
					}
				}
			}
			else if (TempValue.endChange)
			{
				if (protectedCorn_now[TempValue.curLandsType].Length != 0)
				{
					int temIndex = (int)(Time.time * framesPerSecond) % (protectedCorn_now[TempValue.curLandsType].Length);
					if (index != temIndex)
					{
						index = temIndex;
						renderer.material.mainTexture = protectedCorn_now[TempValue.curLandsType][index];
					}
				}
			}
			else
			{
				LoopFrameForOnce(protectedCorn_ready);
			}
		}
		if(pigTrack)
		{
			GameObject trackObj = GameObject.FindWithTag("PScorn");
			Vector3 oldPosition = trackObj.transform.position - transform.position;
			// Moves a fixed trackStep units per second toward the PScorn marker; coming within 0.2
			// zeroes the speed and destroys the corn once.
			oldPosition = oldPosition.normalized * trackStep * Time.deltaTime;
			Vector3 temVec3 = transform.position;
			temVec3 += oldPosition;
			transform.position = temVec3;
			
			if (Vector3.Distance (trackObj.transform.position,transform.position) < 0.2f)
			{
				if (trackStep > 0)
				{
					trackStep = 0;
					Destroy(gameObject);
				}
			}
		}
		if (track)
		{
			GameObject tagetPosition = GameObject.FindWithTag("StrawPosition");
			if(Vector3.Distance (tagetPosition.transform.position,transform.position) < 0.2f)
			{
				Strawed();
				return;
			}
			// Passing the straw in z counts as arrival, so a corn that overshoots the 0.2 range is
			// still scored.
			if(transform.position.z < tagetPosition.transform.position.z)
			{
				Strawed();
				return;
			}
			// MoveUpdate eases toward the target's current position each step with a 0.9 s time,
			// so the corn follows a moving straw.
			iTween.MoveUpdate(gameObject, tagetPosition.transform.position, 0.9f);

		}
		else if(gameObject.transform.localPosition.y < -15)
		{
			Destroy(gameObject);
		}
	}

	void Strawed()
	{
		if(isHideCorn && PublicClass.IsPushingTheAchievement(10))
		{
			PlayerPrefs.SetInt("StrawedHideCorn",PlayerPrefs.GetInt("StrawedHideCorn",0) + 1);
		}
		GameObject GO_Straw_anim = GameObject.FindWithTag("Straw_Anim");
		StrawAnim tempAnim = GO_Straw_anim.GetComponent<StrawAnim>();
		tempAnim.StrawAnimPlusControl();

		MessageDispatcher.Instance().DispatchMessage(0, 0, MsgSender.myCar, MsgReceiver.setSmoke, null);

		// Any DoubleCorn object in the scene doubles both the corn count and the score.
		int tempTimeDouble = 1;
		if (GameObject.FindWithTag("DoubleCorn"))
		{
			tempTimeDouble = 2;
		}
		GameObject GO_CornScore = GameObject.FindWithTag("CornScore");
		if (GO_CornScore != null)
		{
			Numbers tempNum = GO_CornScore.GetComponent<Numbers>();
			tempNum.number += tempTimeDouble;
			if (tempNum.number > 99999999)
			{
				tempNum.number = 99999999;
			}
			tempNum.setNumber();
		

			GO_CornScore = GameObject.FindWithTag("Score");
			Numbers tempScore = GO_CornScore.GetComponent<Numbers>();
			// Example: dis 6000 gives level 2; with doubling, a small corn adds (int)(3*2*1.4) = 8
			// and a large one (int)(16.8) = 16.
			int level = TempValue.dis / 3000;
			if (isSmallCorn)
			{
				tempScore.addNumber += (int)(3 * tempTimeDouble * (1+level*0.2));
			}
			else
			{
				tempScore.addNumber += (int)(6 * tempTimeDouble * (1+level*0.2));
			}
			if (tempScore.number > 99999999)
			{
				tempScore.number = 99999999;
			}
			tempScore.setNumber();
		}
		// The corn is destroyed even when no CornScore object exists, in which case no points are
		// given.
		Destroy(gameObject);
	}
	
	public void Track()
	{
		// Guarded so the straw animation counter is raised only once per corn; layer 31 and the
		// disabled collider keep the corn out of further hits.
		if(!track)
		{
			gameObject.collider.enabled = false;
			gameObject.layer = 31;
			
			GameObject GO_Straw_anim = GameObject.FindWithTag("Straw_Anim");
			StrawAnim tempAnim = GO_Straw_anim.GetComponent<StrawAnim>();
			tempAnim.StrawAnimAddControl();
			track = true;
		}
	}
	public void PigTrack()
	{
		if(!pigTrack)
		{
			// Once kinematic and parented under the pig's root, the corn is moved only by the
			// pigTrack step in FixedUpdate.
			gameObject.collider.enabled = false;
			rigidbody.isKinematic = true;
			GameObject GO_Pig = GameObject.FindWithTag("GroundPig");
			transform.parent = GO_Pig.transform.root;
			GroundPig tempPig = GO_Pig.GetComponent<GroundPig>();
			tempPig.childObject.renderer.enabled = true;
		}
		pigTrack = true;
	}
}
