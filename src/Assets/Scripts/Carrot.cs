/*
 * Steers a homing projectile toward the Player object in the z-y plane at a constant speed of 2.8
 * times MyValues.topSpeedX, turning at rotationSpeed degrees per second. A looping rage sound
 * starts in Start. It is stopped wherever the object is destroyed: on a layer 23 trigger, in the
 * mid scene, or when the object has gone unrendered after its first half second.
 */
using UnityEngine;

public class Carrot : MonoBehaviour
{
	public GameObject hitByCarrot;	

	public float speed = 20.0f;

	public float rotationSpeed = 230.0f;

    	//顺时针还是逆时针
	private bool isClockwise = true;
	private Vector3 right = Quaternion.Euler(-90, 180, 90)*Vector3.right;
    
    public bool isRendering;
    float lastTime;
    float curtTime;
	void Start()
	{
		Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
		audioCtl.PlayLoop((int)SoundType.Carrot_Rage);
		startTime = Time.time;
		
		GameObject CarObj = GameObject.FindWithTag("Player");
		target = CarObj.transform;
		speed = MyValues.topSpeedX*2.8f;
	}

	Transform target;
	float degreeX;
	Vector3 tempVec3;
	float startTime;
	void OnWillRenderObject()
    {
        curtTime = Time.time;
    }
    
    
	void OnTriggerEnter(Collider other)
	{


		if(other.gameObject.layer == 23)
		{
            		
				MessageDispatcher.Instance().DispatchMessage(0.0f, 0, (int)MsgType.Character, (int)CharacterMessages.Msg_HitByCarrot,null);
				
				Instantiate(hitByCarrot);//just for animation 
			
				Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
				audioCtl.StopLoop((int)SoundType.Carrot_Rage); 
				
				Destroy(gameObject);
			
		}
	}
	
	void Update () 
    {
		if(TempValue.inMidScene){
			Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
			audioCtl.StopLoop((int)SoundType.Carrot_Rage); 
				
			Destroy(gameObject);
		}
			
        isRendering = curtTime != lastTime ? true : false;
        lastTime = curtTime;
		
        if ((Time.time - startTime) > 0.5f && !isRendering)
        {
            Audio audioCtl = GameObject.FindWithTag("Audio").GetComponent("Audio") as Audio;
			audioCtl.StopLoop((int)SoundType.Carrot_Rage); 
            Destroy(gameObject);
        }
		// Takes the heading angle from the reference right vector, signed by the vertical
		// velocity, and turns it into slope k and intercept b of the line the carrot is travelling
		// along.
		float rgree = Vector3.Angle(right, rigidbody.velocity);
		if (rigidbody.velocity.y < 0)
			rgree = -rgree;
		float k = Mathf.Tan(rgree * 3.14159f / 180);
		float b = transform.position.y - k * transform.position.z;
		
		// temp is the target's offset from that line, and its meaning flips when heading beyond
		// ±90 degrees. Example: a carrot at y 0, z 0 with rgree 45 gives k 1 and b 0; a target at
		// y 2, z 1 gives temp 1, so isClockwise becomes false and degreeX grows.
		float temp = target.position.y - k * target.position.z - b;
		if (rgree > 90 || rgree < -90)
		{
			if (temp < 0)
				isClockwise = false;
			else
				isClockwise = true;
		}
		else 
		{
			if (temp > 0)
				isClockwise = false;
			else
				isClockwise = true;
		}
		
		if (isClockwise)
			degreeX -=rotationSpeed * Time.deltaTime;
		else
			degreeX += rotationSpeed * Time.deltaTime;
		if(degreeX < 0)
			degreeX += 360;
		else if(degreeX > 360)
			degreeX -= 360;
		tempVec3 = new Vector3(0, 0, -speed);
		tempVec3 = Quaternion.Euler(degreeX, 180, 90) * tempVec3;
		rigidbody.velocity = tempVec3;
		
		transform.rotation = Quaternion.Euler(degreeX, 180, 90);
	}

}
