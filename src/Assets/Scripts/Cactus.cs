/*
 * Runs a cactus foe through the states in foeState. State 0 waits until within foeActiveDis of the
 * camera, and state 1 runs at sunFlowerSpeed. State 2 plays the hit frames after a layer 8
 * trigger; state 5 plays the pressed frames after a layer 18 trigger and then returns to 1. State
 * 6 stops it on a layer 19 trigger to play the stay frames once and then loop the swap frames, and
 * state 3 waits to be destroyed near the camera. index and dTime are shared by every animation and
 * are reset whenever a state starts a new sequence. Render callbacks feed isRendering, which gates
 * the rooting sound.
 */
using UnityEngine;

public class Cactus : MonoBehaviour {
	
	public float framesPerSecond = 10f;	
	public float hitFramesPerSecond = 10f;	
	public Texture[] frames;
	public Texture[] hitFrames;
	public Texture[] pressedFrames;	
	public Texture[] stayFrames;
    public Texture[] swapFrames;
	int index;
    float dTime;
    public bool isRendering;
    float lastTime;
    float curtTime;

	
	//setp along with the foe's mind state
	private int foeState = 0;
    bool isRooted;
    bool nextFrameBegain;

	
	void Start () 
	{
		if (TempValue.dis < 600)
		{
			Object.Destroy(gameObject);
			Debug.Log("destroy Cactus");
		}
		
		transform.parent = null;
        nextFrameBegain = false;

			
		int maxSpeedRand = 20;
		float sumSpeed = 1.0f;
		// Here 100/maxSpeedRand is 5, so the rate gains 0 to 1 in 0.05 steps: Random.value 0.37
		// gives Round(7.4) = 7, then 7*5 = 35, so addSpeed is 0.35.
		int speedInterpolation = (int)Mathf.Round(Random.value*maxSpeedRand)*(100/maxSpeedRand);
		float addSpeed = (speedInterpolation/100.0f)*sumSpeed;
		framesPerSecond += addSpeed;
		hitFramesPerSecond += addSpeed;
		
	}
    void OnWillRenderObject()
    {
        curtTime = Time.time;
    }
	
	void Update ()
	{
        // OnWillRenderObject stamps curtTime only when a camera renders the object, so a changed
        // stamp means it was drawn since the last Update.
        isRendering = curtTime != lastTime ? true : false;
        lastTime = curtTime;
        
		if (gameObject.transform.localPosition.y < -15)
		{
			Object.Destroy(gameObject);
			Object.Destroy(gameObject.renderer.material);
		}
		
		
		//--------------------------mind set ------------------------------		
		switch (foeState)
		{
			//approach 10000 dis
		case 0:
			LoopFrame();
			
			float localPosZ = gameObject.transform.localPosition.z;
			
			float disZ = localPosZ-Camera.main.transform.position.z;
			
			if (disZ < MyValues.foeActiveDis)
			{
				foeState = 1;
			}
			break;
			
			//running setp begain
		case 1:
			LoopFrame();
			
			Vector3 velocity = gameObject.rigidbody.velocity;
			velocity.z = MyValues.sunFlowerSpeed;
			gameObject.rigidbody.velocity = velocity;
			break;
			
			
			
			//pressed step begain
		case 2:
			HitFrame();
			
			
			break;
            

            case 5:
                LoopPressedFrame();
			break;
		case 6:
                    rigidbody.velocity = new Vector3(0f, 0f,0f);
		this.rootingFrame();
            if (nextFrameBegain)
            {
                LoopFrame(swapFrames);
            }
			break;
            
			
			//die step begain
		case 3:
			localPosZ = gameObject.transform.localPosition.z;
			
			disZ = localPosZ-Camera.main.transform.position.z;
			
			if (disZ < MyValues.foeDestroyDis)
			{
				Object.Destroy(gameObject);
				Object.Destroy(gameObject.renderer.material);
			}
			break;
		}
		
	}
	
	void LoopFrame()
	{
		int i = (int)(Time.time * framesPerSecond) % frames.Length;
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = frames[index];	
		}		
	}
    void LoopFrame(Texture[]tempFrames)
	{
		int i = (int)(Time.time * framesPerSecond) % tempFrames.Length;
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = tempFrames[index];	
		}		
	}
	
	public void FlowerPressed()
	{
		rigidbody.velocity = new Vector3(0f, 0f, 0f);
		
		index = 0;
        dTime = 0;
		foeState = 5;
		

		
		GameObject chassisObject = GameObject.FindWithTag("ColliderChassis");
		Chassis colliderChassis = chassisObject.GetComponent ("Chassis") as Chassis;
		colliderChassis.carPressedNoAction();

	}
	
	void LoopPressedFrame()
	{		
		// The local rate of 12 shadows the field, so the pressed sequence ignores the randomized
		// speed.
		float framesPerSecond = 12;
		
        dTime += Time.deltaTime;
        if (dTime >= 1.0 / framesPerSecond)
        {
            dTime -= 1.0f / framesPerSecond;
            // Shows the current frame before advancing; after the last pressed frame the cactus
            // goes back to running.
            renderer.material.mainTexture = pressedFrames[index];
		
            if (++index >= pressedFrames.Length)
            {
			    foeState = 1;
            }
			
        }
	}
	
	void HitFrame()
	{
        dTime += Time.deltaTime;
        if (dTime >= 1.0 / hitFramesPerSecond)
        {
            dTime -= 1.0f / hitFramesPerSecond;
            // The first hit frame was already shown by HitACar, so the index is advanced before
            // drawing; past the last frame the object is destroyed and set to state 3.
            if (++index >= hitFrames.Length)
            {
                Object.Destroy(gameObject);
                Object.Destroy(gameObject.renderer.material);

				foeState = 3;
            }
            else
            {
                renderer.material.mainTexture = hitFrames[index];
            }
        }
	}
	
	void OnTriggerEnter(Collider other)
	{
		//Chassis will Rooted
		transform.GetChild(0).gameObject.layer = 31;
        // isRooted lets only the first layer 19 contact root the cactus.
        if (other.gameObject.layer.Equals(19) && !isRooted)
		{
		isRooted = true;
        foeState = 6;
		if (isRendering)
		{
		Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
		audioCtl.PlayOneShot((int)SoundType.Cactus_Rooted);		
		}
			
		}
		
		// Layer 8 and 18 contacts count only when at least 2 seconds have passed since
		// TempValue.noHarmTime.
		if (other.gameObject.layer.Equals(8) && Time.time - TempValue.noHarmTime >= 2)
		{

			HitACar();
			Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
			audioCtl.PlayOneShot((int)SoundType.Flower_Dead);


		}
		
		if (other.gameObject.layer.Equals(18) && Time.time - TempValue.noHarmTime >= 2)
		{
			FlowerPressed();
			Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
			audioCtl.PlayOneShot((int)SoundType.Flower_Dead);
		}
          
	}
	
    void rootingFrame()
    {
        int i = (int)(Time.time * framesPerSecond) % stayFrames.Length;
        // nextFrameBegain is set once the last stay frame is shown, which freezes this sequence
        // and lets case 6 loop swapFrames instead.
        if (index != i && !nextFrameBegain)
        {
            index = i;
            renderer.material.mainTexture = stayFrames[index];
            if (i == stayFrames.Length - 1)
            {
                nextFrameBegain = true;
            }
        }
    }
	
	// 只攻击跑虫出现后，再攻击跑虫
	public void HitACar()
	{
		foeState = 2;
		
		index = 0;
        dTime = 0;
		renderer.material.mainTexture = hitFrames[index];

		// Launches the cactus up and forward and disables each child collider, then tells the
		// character through MessageDispatcher with no delay.
		this.rigidbody.velocity = new Vector3(0,20,13);


		int count = gameObject.transform.childCount;
		for (int i = 0; i < count; i++)
		{
			GameObject t = gameObject.transform.GetChild(i).gameObject;
			if (t.collider != null)
			{
				t.collider.enabled = false;
			}
		}

		MessageDispatcher.Instance().DispatchMessage(0.0f, 0, (int)MsgType.Character, (int)CharacterMessages.Msg_HuginCactus,null);
		
	}


}
