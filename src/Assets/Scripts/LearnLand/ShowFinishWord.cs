/*
 * On any trigger contact, this object moves to layer 31. When the other collider is on layer 23,
 * it spawns the word prefab under the GUICamera-tagged object at local (-14, 0, 0).
 */
using UnityEngine;

public class ShowFinishWord : MonoBehaviour {
	public GameObject word;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other) {
		gameObject.transform.gameObject.layer = 31;
		if (other.gameObject.layer.Equals(23)) {
			GameObject temp = (GameObject)Instantiate(word);
			GameObject tmpGUICamera = GameObject.FindWithTag("GUICamera");
			temp.transform.parent = tmpGUICamera.transform;
			temp.transform.localPosition = new Vector3(-14, 0, 0);
		}
	}
}
