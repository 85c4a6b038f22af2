/*
 * Spawns the congratulations prefab once, parented to the main camera at local z 7, on the first
 * frame the Player-tagged object's z passes this object's z.
 */
using UnityEngine;

public class ShowCongratulations : MonoBehaviour {
	public GameObject congratulations;
	private GameObject car;
	private bool isShown;
	
	// Use this for initialization
	void Start () {
		isShown = false;
	}
	
	// Update is called once per frame
	void Update () {
	// The Player is looked up each frame until found. The distance turns negative once the car's z
	// exceeds this object's z, and isShown blocks any repeat.
	if (!car) {
			car = GameObject.FindWithTag("Player");
		}
		float distance = transform.position.z - car.transform.position.z;
		if (distance < 0 && !isShown) {
			isShown = true;
			GameObject temp = (GameObject)Instantiate(congratulations);
			temp.transform.parent = Camera.mainCamera.transform;
			temp.transform.localPosition = new Vector3(0, 0, 7);
		}
	}
}
