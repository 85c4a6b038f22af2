using UnityEngine;

public class Chest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Chests started within the first five frames send no message. Only chests that appear
		// later dispatch it.
		if(Time.frameCount < 5){
			return;
		}
		MessageDispatcher.Instance ().DispatchMessage(0, 0, 21, 16, this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
