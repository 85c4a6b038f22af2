using UnityEngine;

public class testBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(0, 0, 100, 100), "restart"))
		{
			// Loading a scene leaves static TempValue fields as they are.
			Application.LoadLevel("game");
			
		}
	}
}
