using UnityEngine;

public class ShowHighestScore : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Numbers myNumbers = gameObject.GetComponent<Numbers>();
		// Shows 0 while no highest score has been saved yet.
		myNumbers.number = PlayerPrefs.GetInt("HighestScore",0);
		myNumbers.setNumber();
	}
	
	// Update is called once per frame
	void Update () {		
	}
}
