using UnityEngine;

public class HeadlightMask : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checked every frame, so the mask follows the stored CurrentCar. Only car 7 shows it and
		// turns on its collider.
		int cartype = PlayerPrefs.GetInt ("CurrentCar", 0); 
		if(cartype == 7)
		{
			MaskShow();
		}
		else
		{
			MaskHide();
		}
	}
	
	private void MaskShow()
	{
		renderer.enabled = true;
		collider.enabled = true;
	}
	
	private void MaskHide()
	{
		renderer.enabled = false;
		collider.enabled = false;
	}
}
