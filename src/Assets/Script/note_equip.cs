using UnityEngine;

public class note_equip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hides or shows only the renderer; colliders and scripts keep working.
	/// </summary>
	public void SetHide()
	{
		renderer.enabled = false;
	}
	public void SetShow()
	{
		renderer.enabled = true;
	}
}
