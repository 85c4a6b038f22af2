/*
 * Drives a frame-animated foe through a small state machine held in foeState. It waits until it is
 * close enough to the main camera, then runs at a fixed z speed. On a trigger it either flies into
 * the StrawPosition object while fading out, or is launched upward and dropped. Start can destroy
 * it early depending on TempValue.dis and the teach-scene flag, detaches it from its parent and
 * randomizes its frame rate. Update picks the texture set and movement for the current state and
 * destroys the object once it falls below y -15 or leaves the camera-relative range.
 */
using UnityEngine;

public class Anim : MonoBehaviour 
{
	public float framesPerSecond = 12f;
	
	
	public Texture[] runFrames;
	
	public Texture[] stayFrames;
	
	public Texture[] dropFrames;
	
	
	public Texture[] otherFrames;
	private int index;

	//setp along with the foe's mind state
	private int foeState = 0;
	
	void Start () 
	{
		if (TempValue.dis < 4000 && !TempValue.isTeachScene)
		{
			Object.Destroy(gameObject);
			Debug.Log("destroy Anim");
		}
		
		transform.parent = null;
		
		int maxSpeedRand = 40;
		float sumSpeed = 2.0f;
		
		// Adds 0 to 2 frames per second in small steps: Random.value 0.5 gives Round(20) = 20,
		// then 20*100/40 = 50, so addSpeed is 0.5*2 = 1 and the rate becomes 13.
		int speedInterpolation = (int)Mathf.Round(Random.value*maxSpeedRand)*100/maxSpeedRand;
		float addSpeed = (speedInterpolation/100.0f)*sumSpeed;
		
		framesPerSecond += addSpeed;
		
	}
	
	void Update ()
	{
		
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
			loopframe(runFrames);
			
			float localPosZ = gameObject.transform.localPosition.z;
			
			// Because Start cleared the parent, localPosition is the world position, so this is
			// the z gap to the camera.
			float disZ = localPosZ-Camera.main.transform.position.z;
			
			if (disZ < MyValues.foeActiveDis)
			{
				foeState = 1;
			}
			break;
			
			//running setp begain
		case 1:
			loopframe(runFrames);
			
			Vector3 velocity = gameObject.rigidbody.velocity;
			velocity.z = MyValues.sunFlowerSpeed;
			gameObject.rigidbody.velocity = velocity;
			break;


		case 2:
			
			GameObject straw = GameObject.FindWithTag("StrawPosition");		
			
			// The foe is removed on arrival within 0.2 units, or once it is already past the straw
			// along z.
			if(Vector3.Distance(straw.transform.position,this.transform.position) < 0.2f){
				Object.Destroy(gameObject);

			}else{
				if(this.transform.position.z < straw.transform.position.z){
					Object.Destroy(gameObject);

				}
			}
			loopframe(otherFrames);
			break;
	
			//die step begain
		case 3:
			loopframe(dropFrames);
			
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
	
	void OnTriggerEnter(Collider other)
	{
		//smash a guy
		if (other.gameObject.layer.Equals(8) || other.gameObject.layer.Equals(18))
		{
			
			MouseDie();
		}
		
		//hit a car
		if(other.gameObject.tag.Equals("MouseCollider"))
		{
			if(GameObject.FindWithTag("Audio")){
				
				Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
				if (TempValue.curLandsType == 0)
				{
					audioCtl.PlayOneShot((int)SoundType.Anim_MouseHurtIceCar);
				}
				if (TempValue.curLandsType == 1)
				{
					audioCtl.PlayOneShot((int)SoundType.Anim_Quite);				
				}
				
			}
			
			HitACar();
		}
	}
	
	void loopframe(Texture[] frames)
	{
		int i = (int)(Time.time * framesPerSecond) % frames.Length;
		if (index != i)
		{
			index = i;
			renderer.material.mainTexture = frames[index];	
		}		
	}
	
	// 只攻击跑虫出现后，再攻击跑虫
	public void HitACar()
	{

		GameObject straw = GameObject.FindWithTag("StrawPosition");

		iTween.MoveTo(this.gameObject, straw.transform.position, 0.9f);
		
		
		iTween.FadeTo(this.gameObject,0.0f,0.2f);
		
		foeState = 2;

	}
	
	//smash yourself to dog 
	public void MouseDie()
	{
		this.rigidbody.velocity = new Vector3(0,20,0);
		
		foeState = 3;
	}

}
