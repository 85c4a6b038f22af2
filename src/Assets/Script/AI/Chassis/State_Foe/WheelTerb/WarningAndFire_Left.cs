/*
 * Warning marker pinned to the left side of the camera view. For 3 seconds it follows the player's
 * height, then it switches to a faster fire animation. At 4.5 seconds it hides itself and spawns a
 * carrot at fireTransform, then destroys itself once that carrot is gone or on screen. The frame
 * loop at the top of Update runs in every state.
 */
using UnityEngine;

public class WarningAndFire_Left : MonoBehaviour
{
	public Transform fireTransform;
	public GameObject carrot;
	private Carrot carrotObj;
	public Texture[] frames;
	
	private int index;
	
	private float framesPerSecond = 6;
	
	private int curState;
	
	private float positionX;
	private GameObject target;
	private Vector3 tempVec3;
	
	private float enterTime;
	private float followSpeed = 4;
	private float positionZ = 1;
	
	void Start ()
	{
		Audio audio = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
		audio.PlayOneShot((int)sound_type.hog_radish_warning);
		
		target = GameObject.FindWithTag("Player");
		transform.parent = Camera.mainCamera.transform;
		
		// Half the view width is the aspect ratio times orthographicSize, so this negative value
		// is the left edge in camera space. It is moved inward by half the renderer's z size and
		// then by a further 1.7.
		positionX = -(Camera.mainCamera.pixelWidth/Camera.mainCamera.pixelHeight) * Camera.mainCamera.orthographicSize  +  GetComponent<Renderer>().bounds.size.z/2;
		positionX += 1.7f;
		transform.localPosition = new Vector3(positionX, 0, positionZ);
		
		tempVec3 = transform.position;
		tempVec3.y = target.transform.position.y;
		transform.position = tempVec3;
		enterTime = Time.time;
		curState = (int)LeftState.play_warnning;
	}
	
	void Update ()
	{
		int newIndex = (int) (Time.time * framesPerSecond) % frames.Length;
		if(index != newIndex)
		{
			index = newIndex;
			GetComponent<Renderer>().material.mainTexture = frames [index]; 
		}
		
		switch (curState)
		{
		case (int)LeftState.play_warnning:
			float postionY = 0.2f;
			// A dead band of 0.2 either side of the player's y holds the marker still; outside it,
			// the marker moves toward the player at followSpeed.
			if((transform.position.y < target.transform.position.y + postionY)  &&  (transform.position.y > target.transform.position.y - postionY))
			{
				GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
			else if(transform.position.y < target.transform.position.y - postionY)
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0, followSpeed, 0);
			}
			else
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0, -followSpeed, 0);
			}
			
			if( Time.time-enterTime > 3.0f)
			{
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				framesPerSecond = 15f;
				curState = (int)LeftState.play_fire;
				
			}
			break;
		case (int)LeftState.play_fire:
			if( Time.time-enterTime > 3.0f + 1.5f)
			{
				renderer.enabled = false;
				curState = (int)LeftState.is_belt;
				
				carrotObj = ((GameObject)Instantiate (carrot)).GetComponent<Carrot>();
				carrotObj.transform.position = fireTransform.position;
			}
			
			break;
		case (int)LeftState.is_belt:
			if(!carrotObj)
			{
				GameObject.Destroy(gameObject);
			}
			else
			{
				if(carrotObj.isRendering)
				{
					GameObject.Destroy(gameObject);
				}
			}
			break;
		}
	}
	
	
}
