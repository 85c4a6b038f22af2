/*
 * Records a respawn point. When a layer-23 collider enters, any FinishWord on screen is sent out,
 * its child collider is disabled and it is destroyed after 0.6 s.
 * CheckPointController.curCheckPoint is then set to this num.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public int num;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) {
		gameObject.transform.gameObject.layer = 31;
		if (other.gameObject.layer.Equals(23)) {
			GameObject word = GameObject.FindWithTag("FinishWord");
			if (word) {
				WordAnima temp = word.GetComponent<WordAnima>();
				temp.comeOutScreen();

				Collider col = word.GetComponentInChildren<Collider>();
				col.enabled = false;

				Destroy(word, 0.6f);
			}

			CheckPointController checkPointController = GameObject.FindWithTag("CheckPointController").GetComponent<CheckPointController>();
			// num must be a valid index into the controller's checkPoints array, because
			// SetCheckPoint uses it directly.
			checkPointController.curCheckPoint = num;
		}
	}
}
