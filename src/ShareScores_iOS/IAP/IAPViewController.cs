/*
 * Runs the purchase status overlay. It holds one child each for success, cancel, connection failed
 * and contacting, plus a cancel button. Every Show… method moves the overlay to z 10 and enables
 * only its own child. HideView moves the overlay back to y -50 and turns every child off. The
 * success, cancel and failed tags also start a timer, and Update hides the overlay 2.5 seconds
 * later.
 */
using UnityEngine;

public class IAPViewController : MonoBehaviour {
    
	public GameObject IAPSuccess;
	public GameObject IAPCancel;
	public GameObject ConnectionFailed;
	public GameObject Contacting;
	public GameObject BtnCancel;
	/// <summary>
	/// A value of -1 means no hide timer is running.
	/// </summary>
	private float enterTime;
	// Use this for initialization
	void Start () {
		IAPSuccess.renderer.enabled = false;
		IAPCancel.renderer.enabled = false;
		ConnectionFailed.renderer.enabled = false;
		Contacting.renderer.enabled = false;
		BtnCancel.renderer.enabled = false;
		// The button script is switched off along with its renderer, so the hidden button cannot
		// react.
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = false;
		
		transform.localPosition = new Vector3(0, -50, 0);
		enterTime = -1;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Worked example: a tag shown at time 10.0 hides at 12.5 or later. The test is strictly
		// greater than zero, so a tag shown at time 0 would never start the timer.
		if(enterTime > 0)
		{
			if(Time.time - enterTime >= 2.5f)
			{
				HideView();
			}
		}
	}
	
	private void ShowView()
	{
		transform.localPosition = new Vector3(0, 0, 10);
	}
	
	private void HideView()
	{
		enterTime = -1;
		transform.localPosition = new Vector3(0, -50, 0);
		IAPSuccess.renderer.enabled = false;
		IAPCancel.renderer.enabled = false;
		ConnectionFailed.renderer.enabled = false;
		Contacting.renderer.enabled = false;
		BtnCancel.renderer.enabled = false;
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = false;
	}
	
	private void ShowIAPSuccessTag()
	{
		enterTime = Time.time;
		ShowView();
		IAPSuccess.renderer.enabled = true;
		IAPCancel.renderer.enabled = false;
		ConnectionFailed.renderer.enabled = false;
		Contacting.renderer.enabled = false;
		BtnCancel.renderer.enabled = false;
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = false;
	}
	
	private void ShowIAPCancelTag()
	{
		enterTime = Time.time;
		ShowView();
		IAPSuccess.renderer.enabled = false;
		IAPCancel.renderer.enabled = true;
		ConnectionFailed.renderer.enabled = false;
		Contacting.renderer.enabled = false;
		BtnCancel.renderer.enabled = false;
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = false;
	}
	
	/// <summary>
	/// The only public Show… method, reachable from other scripts. It hides itself after 2.5
	/// seconds like the other result tags.
	/// </summary>
	public void ShowConnectionFailedTag()
	{
		enterTime = Time.time;
		ShowView();
		IAPSuccess.renderer.enabled = false;
		IAPCancel.renderer.enabled = false;
		ConnectionFailed.renderer.enabled = true;
		Contacting.renderer.enabled = false;
		BtnCancel.renderer.enabled = false;
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = false;
	}
	
	/// <summary>
	/// No timer is started, so the contacting view and its active cancel button stay up until
	/// another method replaces or hides them.
	/// </summary>
	private void ShowContactingTag()
	{
		ShowView();
		IAPSuccess.renderer.enabled = false;
		IAPCancel.renderer.enabled = false;
		ConnectionFailed.renderer.enabled = false;
		Contacting.renderer.enabled = true;
		BtnCancel.renderer.enabled = true;
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = true;
	}
	
	/// <summary>
	/// Shows the same contacting child, but without the cancel button and without a timer.
	/// </summary>
	private void ShowConnectionSuccessTag()
	{
		ShowView();
		IAPSuccess.renderer.enabled = false;
		IAPCancel.renderer.enabled = false;
		ConnectionFailed.renderer.enabled = false;
		Contacting.renderer.enabled = true;
		BtnCancel.renderer.enabled = false;
		BtnCancel.GetComponent<BtnCancel_IAP>().enabled = false;
	}
}
