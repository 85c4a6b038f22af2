using UnityEngine;

public class CarrotQuick : MonoBehaviour 
{
	public float speed = 20.0f;
	public float rotationSpeed = 230;
	Transform target;
	bool isClockwise = true;
	float degreeX;
	//The default turn direction is consistent with the actual speed vector direction
	private Vector3 right = Quaternion.Euler(-90,180,90) * Vector3.right;
	Vector3 tempVec3;
	float startTime;

	void Start()
	{
		startTime = Time.time;
		GameObject playerGO = GameObject.FindWithTag("Player");
		target = playerGO.transform;
	}

	void Update () 
	{
		// Steering starts only 0.7 seconds after spawn; until then degreeX stays as it is and the
		// carrot flies straight.
		if (Time.time - startTime > 0.7F)
		{
			//linear S = kx + b  k is the speed vector tilt, and b is the intercept.
			float k = Vector3.Angle(right,rigidbody.velocity);
			// Vector3.Angle is unsigned (0 to 180), so downward motion is negated to give a signed
			// angle from -180 to 180.
			if (rigidbody.velocity.y < 0)
			{
				k = -k;
			}
			float tanK = Mathf.Tan(k * 3.14159f / 180);
			float b = transform.position.y - tanK * transform.position.z;
			
			//S = target.position.y return d
			float d = target.position.y - tanK * target.position.z - b;
			
			// Past 90 degrees the velocity points toward negative z, so the sign of d means the
			// opposite side.
			if (k > 90 || k < -90)
			{
				if (d < 0)
				
					isClockwise = false;
				else
					isClockwise = true;
			}
			else
			{
				
				if (d > 0)
				{
					isClockwise = false;
				}
				else
					isClockwise = true;
			}

			if (isClockwise)
				degreeX -= rotationSpeed * Time.deltaTime;
			else
				degreeX += rotationSpeed * Time.deltaTime;
			
			if (degreeX < 0)
			{
				degreeX += 360;
			}
			else if (degreeX > 360)
			{
				degreeX -= 360;
			}
		}
		
		tempVec3 = new Vector3(0,0,-speed);
		tempVec3 = Quaternion.Euler(degreeX,180,90) * tempVec3;

		rigidbody.velocity = tempVec3;
		transform.rotation = Quaternion.Euler(degreeX,180,90);
	}
}
