/*
 * Keeps a wheel mesh aligned with its WheelCollider: each frame it places the mesh using a
 * downward raycast from the collider and spins it by the collider's rpm and steer angle.
 * FixedUpdate forces the collider's Y euler angle to 90, and setUseAble(false) stops the placing
 * and spinning.
 */
using UnityEngine;

public class CarWheel : MonoBehaviour
{     
	public WheelCollider wheelColider;
	
	private Quaternion tempRotation;
	
	private float rotationValue;
	
	private RaycastHit hit;
	
	private Vector3 tempPosition;

	private bool useAble = true;

	void Start()
	{
		wheelColider.motorTorque = MyValues.wheelTorque;
	}
	
	void FixedUpdate()
	{
		tempRotation = wheelColider.transform.rotation;
		tempRotation.eulerAngles = new Vector3(tempRotation.eulerAngles.x, 90.0f, tempRotation.eulerAngles.z);
		wheelColider.transform.rotation = tempRotation;
	}  
	
	void Update ()
	{
		if (useAble == false) 
			return;

		Vector3 startPos = wheelColider.transform.TransformPoint(wheelColider.center);
		
		// The ray length is half of suspensionDistance*radius plus half the radius. A hit on layer
		// 9 or 11 puts the mesh half a radius above the hit point; any other hit, or a miss, hangs
		// it half the suspension distance below the center.
		if(Physics.Raycast(startPos,-wheelColider.transform.up
		                   ,out hit, wheelColider.suspensionDistance*wheelColider.radius*0.5f + wheelColider.radius*0.5f))
		{
			if(hit.transform.gameObject.layer == 9 || hit.transform.gameObject.layer == 11)
			{    
				tempPosition = hit.point + wheelColider.transform.up * wheelColider.radius*0.5f;

				// X is always kept at the mesh's own value, so only Y and Z follow the ray.
				tempPosition.x = transform.position.x;
				transform.position = tempPosition;
			}
			else
			{
				tempPosition = startPos - wheelColider.transform.up * wheelColider.suspensionDistance*0.5f;
				tempPosition.x = transform.position.x;
				transform.position = tempPosition;
			}
		}
		else
		{
			tempPosition = startPos - wheelColider.transform.up * wheelColider.suspensionDistance*0.5f;
			tempPosition.x = transform.position.x;
			transform.position = tempPosition;
		}	
		
		
		// rpm*6 is degrees per second (360/60); for example, 100 rpm at a 0.02 s frame adds 12
		// degrees.
		rotationValue += wheelColider.rpm*6*Time.deltaTime;
		transform.rotation = wheelColider.transform.rotation * Quaternion.Euler(rotationValue, wheelColider.steerAngle,0);
	}

	public void setUseAble (bool _useAble)
	{
		useAble = _useAble;
	}
}
