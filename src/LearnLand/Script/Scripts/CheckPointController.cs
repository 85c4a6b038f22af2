/*
 * Rebuilds the learning level from its prefab and places the car at the current checkpoint. It
 * runs once from Start and is public for other scripts.
 */
using UnityEngine;

public class CheckPointController : MonoBehaviour {
	public GameObject prefabLearnLand;
	public GameObject learnLand;
	public GameObject car;
	public Transform[] checkPoints;
	public int curCheckPoint;

	// Use this for initialization
	void Start () {
		SetCheckPoint ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetCheckPoint() {
		Destroy (learnLand);
		TempValue.willOver = false;
		TempValue.blockItemCount = 0;
		TempValue.notFinishedItemCount = 0;

		// This search runs before the new copy is instantiated, so only objects from the old level
		// are in the list.
		GameObject[] mObj1 = GameObject.FindGameObjectsWithTag("TeachingObj");
		for (int i = 0; i < mObj1.Length; i++) {
			Destroy (mObj1[i]);
		}

		learnLand = (GameObject)Instantiate(prefabLearnLand);
		// curCheckPoint indexes checkPoints directly and must be in range.
		car.transform.position = checkPoints [curCheckPoint].position;
		
		// Only z follows the car; the camera keeps its x and y. The background is then realigned
		// with the camera.
		Vector3 temp = Camera.mainCamera.transform.position;
		temp.z = car.transform.position.z;
		Camera.mainCamera.transform.position = temp;
		
		Dusk_Tree backGround = GameObject.FindWithTag("BackGround").GetComponent<Dusk_Tree>();
		backGround.withCam();
	}
}
