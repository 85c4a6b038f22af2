using UnityEngine;

public class MatchView : MonoBehaviour {
	private string DeviceName;

	// Use this for initialization
	void Start () {
		// Aspect above 1.6 (e.g. 16:9 is 1.78) stretches local z scale by 1.2.
		if(Camera.main.aspect > 1.6f)
		{
			transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,transform.localScale.z*1.2f);
		}
		
		DeviceName = SystemInfo.deviceModel;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("DeviceName:"+DeviceName);
	}
}
