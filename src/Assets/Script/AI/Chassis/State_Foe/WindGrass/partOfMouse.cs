/*
 * Timed piece that loops its frames and keeps its renderer in MyValues.carRenderers while it
 * exists. After mouseTime seconds it destroys itself and sends strawRecover to the player's car.
 */
using UnityEngine;
using System.Collections.Generic;

public class partOfMouse : MonoBehaviour
{
	
	public Texture[] otherFrames;
	
	private int index;
	private bool mouseDis;
	public float framesPerSecond = 12f;		
	public float mouseTime = 6.0f;
	
	
	void Start () 
	{
		// Random.value 0.43 gives (int)8.6 = 8, times 5 is 40, so 0.4 extra frames per second.
		int rand = (int)(Random.value*20/1) * 5;
		framesPerSecond += rand/100.0f;
		
		mouseDis = false;
		
		MyValues.carRenderers.Add(renderer);
	}
	
	void Update ()
	{
		loopframe (otherFrames);
		
		mouseTime = mouseTime - Time.deltaTime;
		if(!mouseDis  &&   (mouseTime <= 0))
		{
			mouseDis = true;
			GameObject.Destroy(gameObject);
			MessageDispatcher.Instance ().DispatchMessage (0, 0, MsgSender.myCar, MsgReceiver.strawRecover, null);
		}
	}
	void OnDestroy()
	{
		// Pairs with the Add in Start so that destroyed pieces leave the shared list.
		MyValues.carRenderers.Remove(renderer);
	}
	
	private void loopframe(Texture[] frames)
	{
		int newIndex = (int) (Time.time * framesPerSecond) % frames.Length;
		if(index != newIndex)
		{
			index = newIndex;
			GetComponent<Renderer>().material.mainTexture = frames [index]; 
		}
	}
}
