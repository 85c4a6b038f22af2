using UnityEngine;

public class ShowBestDis : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Numbers myNumbers = gameObject.GetComponent<Numbers>();
		// Shows 0 while no best distance has been saved yet.
		myNumbers.number = PlayerPrefs.GetInt("BestDis",0);
		myNumbers.setNumber();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
