/*
 * Pops a tag up from its hidden spot: Show makes it visible, slides it up while it grows from a
 * tenth of its scale, and fades it out after 1.5 seconds. When the fade completes,
 * ResetHigherDisTag runs, hiding the tag, restoring alpha and moving it back down.
 */
using UnityEngine;

public class HigherDisTag : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		ResetHigherDisTag ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ShowHigherDisTag ()
	{
		renderer.enabled = true;
		
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (0.535f, 3.95f, 37.558f), "islocal", true,
		    "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "HideHigherDisTag"));
		iTween.ScaleFrom (this.gameObject, iTween.Hash ("scale", this.transform.localScale * 0.1f, "time", 0.5f, "easetype",
		                                                iTween.EaseType.linear));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "time", 0.01f, "delay", 1.5f, "oncomplete", "ResetHigherDisTag"));
	}
	
	private void ResetHigherDisTag ()
	{
		renderer.enabled = false;
		iTween.FadeTo (gameObject, 1, 0);
		transform.localPosition = new Vector3 (0.535f, 1.4f, 37.558f);
	}
}
