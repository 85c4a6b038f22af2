using UnityEngine;

public class SunShow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other)
    {
		// Any touch moves this trigger to layer 31. Only a layer 23 collider starts sun tracking.
		gameObject.layer = 31;
		
		if(other.gameObject.layer.Equals(23))
		{
			TeachingSun script =  GameObject.FindWithTag("Sun").GetComponent<TeachingSun >();
			script.setTrack(true);
		}
	}
}
