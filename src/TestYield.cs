/*
 * Shows that StartCoroutine returns at once: both Start messages print in the same frame, and the
 * coroutine prints about two seconds later.
 */
using UnityEngine;
using System.Collections;

public class TestYield : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print ("Starting " + Time.time);
		StartCoroutine(WaitAndPrint(2.0f));
		print("Before WaitAndPrint Finishes " + Time.time);
	}
	
	IEnumerator WaitAndPrint(float waitTime){
		yield return new WaitForSeconds(waitTime);
		print("WaitAndPrint "+ Time.time);
	}
}
