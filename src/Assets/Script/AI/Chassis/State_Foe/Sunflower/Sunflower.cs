/*
 * Flower obstacle that waits until the camera is near, then moves along z and reacts to trigger
 * contacts by layer. A layer-19 contact roots it in place, a layer-8 contact knocks it away and
 * stops the car, and a layer-18 contact plays a pressed animation and notifies the chassis.
 * foeState holds FoeState values as an int, and Update switches on it each frame. index and dTime
 * are shared by all the animation helpers, so each state change resets or overwrites them.
 */
using UnityEngine;

enum FoeState
{
	Loop_NotPressedFrames,
	Leave_NotPressedFrames,
	Hit_PressedFrames,
	
	Destroy,
	Leave,
	Loop_PressedFrames,
	Rooted
}

public class Sunflower : MonoBehaviour
{
	
	public Texture[] frames;
	public float framesPerSecond = 10.0f;
	
	public Texture[] hitFrames;
	public float hitFramesPerSecond = 10;
	
	public Texture[] pressedFrames;
	public Texture[] stayFrames;
	
	private bool isRooted = false;
	
	public Texture[] swapFrames;
	private bool nextFrameBegain;
	
	private int index = 0;
	private float dTime = 0.0f;
	
	public bool isRendering = false;
	private float lastTime = 0.0f;
	private float curtTime = 0.0f;
	
	private int foeState = 0;
	
	void Start ()
	{
		// Destroy takes effect at the end of the frame, so the rest of Start still runs.
		if(TempValue.dis<600 && !TempValue.isTeachScene)
		{
			GameObject.Destroy(gameObject);
			Debug.Log("destroy Sunflower");
		}
		
		transform.parent = null;
		nextFrameBegain = false;
		
		int differTempNum = 20;
		float maxDiffernum = 1.0f;
		
		// Random jitter in animation speed: Random.value 0.37 gives round(7.4) = 7, times 5 is 35,
		// which adds 0.35 frames per second. The range is 0 to 1.
		int rand = (int)Mathf.Round(Random.value*differTempNum ) * (100/differTempNum);
		framesPerSecond += rand/100.0f * maxDiffernum;
		hitFramesPerSecond += rand/100.0f * maxDiffernum;
		
	}
	
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
	
	void Update ()
	{
		// OnWillRenderObject updates curtTime only when a camera draws this object, so an
		// unchanged value means it was not drawn since the last Update.
		isRendering = curtTime != lastTime ? true : false;
		lastTime = curtTime;
		
		if(gameObject.transform.localPosition.y < -15)
		{
			GameObject.Destroy(gameObject);
		}
		
		switch(foeState)
		{
		case (int)FoeState.Loop_NotPressedFrames:
			LoopFrame();  
			
			float dis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
			// Starts moving once it is within foeActiveDis of the camera in z.
			if(dis < MyValues.foeActiveDis)
			{
				foeState = (int)FoeState.Leave_NotPressedFrames;
			}
			break;
		case (int)FoeState.Leave_NotPressedFrames:
			LoopFrame();  
			
			Vector3 tempVec3 = gameObject.GetComponent<Rigidbody>().velocity;
			tempVec3.z = MyValues.sunFlowerSpeed;
			GetComponent<Rigidbody>().velocity = tempVec3;
			break;
		case (int)FoeState.Hit_PressedFrames:
			HitFrame();  
			break;
		case (int)FoeState.Loop_PressedFrames:
			LoopPressedFrame();  
			break;
		case (int)FoeState.Rooted:
			GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			
			rootingFrame();  
			// The swap loop takes over only after the stay frames have reached their last frame.
			if(nextFrameBegain)
			{
				LoopFrame(swapFrames); 
			}
			break;
		case (int)FoeState.Destroy:
			dis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
			if(dis < MyValues.foeDestroyDis)
			{
				GameObject.Destroy(gameObject);
			}
			break;
		}
	}
	
	void LoopFrame()  
	{
		// Picks the frame from time: at Time.time 2.35 with 10 frames per second and 4 frames, 23
		// % 4 gives frame 3. An empty array throws on the modulo by zero.
		int newIndex = (int) (Time.time * framesPerSecond) % frames.Length;
		if(index != newIndex)
		{
			index = newIndex;
			GetComponent<Renderer>().material.mainTexture = frames [index]; 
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
	
	public void FlowerPressed()
	{
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
		
		index = 0;
		dTime = 0;
		foeState = (int)FoeState.Loop_PressedFrames;
		
		GameObject chassisObj = GameObject.FindWithTag ("ColliderChassis");
		Chassis chassis = chassisObj.GetComponent<Chassis>();
		chassis.carPressedAction();
	}
	
	void LoopPressedFrame()
	{
		// A local 12 frames per second shadows the field, so the pressed animation ignores the
		// randomized rate.
		float framesPerSecond = 12f;
		dTime += Time.deltaTime;
		if ( dTime >= 1.0f / framesPerSecond)
		{
			// Subtracting one frame's time instead of zeroing keeps the leftover, so the frame
			// pacing does not drift.
			dTime -= 1.0f / framesPerSecond;
			
			GetComponent<Renderer>().material.mainTexture = pressedFrames [index]; 
			
			
			index ++;
			if (index>= pressedFrames.Length )
			{
				// After the last pressed frame the flower moves again, and LoopFrame takes over
				// index.
				foeState = (int)FoeState.Leave_NotPressedFrames;
			}
		}
		
	}
	void HitFrame()
	{
		dTime += Time.deltaTime;
		if ( dTime >= 1.0f / hitFramesPerSecond)
		{
			dTime -= 1.0f / hitFramesPerSecond;
			
			// HitACar already showed frame 0, so the index advances before drawing.
			index ++;
			if (index >= hitFrames.Length)
			{
				GameObject.Destroy(gameObject);
				foeState = (int)FoeState.Destroy;
				return;
			}
			
			GetComponent<Renderer>().material.mainTexture = hitFrames [index]; 
			
		}
	}
	void OnTriggerEnter(Collider other)
	{
		// Any trigger contact, whatever its layer, moves the first child to layer 31.
		transform.GetChild(0).gameObject.layer = 31;
		
		
		// Layer 19 is the layer Sun_Covered_State.Exit restores on the Sun's child. isRooted makes
		// rooting happen only once.
		if(other.gameObject.layer.Equals(19) && !isRooted)
		{
			isRooted = true;
			foeState = (int)FoeState.Rooted;
			
			if(isRendering)
			{
				Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
				audio.PlayOneShot((int)sound_type.sunflower_happyness);
			}
		}
		
		if(other.gameObject.layer.Equals(8))
		{
			TeachingSun teachingSun = GameObject.FindWithTag ("Sun").GetComponent<TeachingSun> ();
			if (teachingSun)
			{
				TempValue.willOver = true;
				teachingSun.setTrack(true);
			}
			
			// A contact within 2 seconds of TempValue.noHarmTime has no hit effect; the layer-18
			// case checks the same window.
			if(Time.time - TempValue.noHarmTime >= 2.0f)
			{
				HitACar();
				if(GameObject.FindWithTag ("Audio"))
				{
					Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
					audio.PlayOneShot((int)sound_type.sunflower_hit);
				}
				
			}
			
		}
		
		if(other.gameObject.layer.Equals(18)  &&  (Time.time - TempValue.noHarmTime >= 2.0f))
		{
			FlowerPressed();
			TempValue.sunflowerJumped ++;
			
			Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
			audio.PlayOneShot((int)sound_type.sunflower_hit);
		}
	}
	/// <summary>
	/// Shows stayFrames once; after the last frame, nextFrameBegain stops further updates here.
	/// </summary>
	void rootingFrame()
	{
		int newIndex = (int) (Time.time * framesPerSecond) % stayFrames.Length;
		if(index != newIndex  &&  !nextFrameBegain)
		{
			index = newIndex;
			GetComponent<Renderer>().material.mainTexture = stayFrames [index]; 
			
			if(newIndex == stayFrames.Length-1)
			{
				nextFrameBegain = true;
			}
		}
	}
	
	public void HitACar ()
	{
		foeState = (int)FoeState.Hit_PressedFrames;
		
		
		index = 0;
		dTime = 0;
		GetComponent<Renderer>().material.mainTexture = hitFrames [index];
		
		// Launches the flower up and forward, then disables the child colliders so they raise no
		// more contacts.
		GetComponent<Rigidbody>().velocity = new Vector3(0, 20, 13);
		
		int childCount = gameObject.transform.childCount;
		for(int i=0; i<childCount; i++)
		{
			GameObject obj = gameObject.transform.GetChild(i).gameObject;
			if(obj.collider != null)
			{
				obj.collider.enabled = false;
			}
		}
		
		MessageDispatcher.Instance().DispatchMessage(0, 0, MsgSender.myCar, (int)CarNormalAccMsgType.stop, null);
	}
	
}
