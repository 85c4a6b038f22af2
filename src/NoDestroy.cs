using UnityEngine;

public class NoDestroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Passing the component keeps its whole GameObject alive across scene loads.
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
