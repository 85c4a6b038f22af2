/*
 * Each frame, moves this object to a fixed offset lower in y and further along z than the object
 * tagged Player.
 */
using UnityEngine;

public class CarAngelLock : MonoBehaviour {
	private GameObject carObj;
	private Vector3 tempPosition;

	void Start () {
		carObj = GameObject.FindWithTag("Player");
	}
	
	void Update () {
		tempPosition = carObj.transform.position;
		tempPosition.y -= 1.194328f;
		tempPosition.z += 1.271738f;
		transform.position = tempPosition;
	}
}
