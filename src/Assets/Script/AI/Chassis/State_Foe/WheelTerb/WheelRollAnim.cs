/*
 * Starts an endless looping iTween spin about y on this object.
 */
using UnityEngine;

public class WheelRollAnim : MonoBehaviour
{
	void Start ()
	{
		iTween.RotateBy (gameObject, iTween.Hash("y", 100, "delay", 0.1,  "time", 750, "loopType", "loop"));
	}
	
	void Update ()
	{
		
	}
}
