/*
 * Shows and hides the in-run HUD. Show reveals the panel and only the child GUI indexed by
 * TempValue.nextLandsType; Hide moves the panel and every child off-screen and destroys all
 * objects tagged WarningLeft.
 */
using UnityEngine;

public class GamingGUI : MonoBehaviour {


	public GameObject[] guis;
	// Use this for initialization
	void Start () {
		// The tag is set at Start so other scripts can find this HUD with
		// FindWithTag("GamingGUI").
		this.tag = "GamingGUI";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Hide(){
		this.transform.localPosition = new Vector3(0,-100,0);
		for(int i=0;i<guis.Length;i++)
		{
			guis[i].transform.localPosition = new Vector3(0,-50,0);
		}
		
		GameObject[] warningLefts=GameObject.FindGameObjectsWithTag("WarningLeft");
		if(warningLefts.Length!=0)
		{
			for(int i=warningLefts.Length-1;i>=0;i--)
			{
				Destroy(warningLefts[i]);
			}
		}
	}
	
	public void Show(){
		guis[TempValue.nextLandsType].transform.localPosition = Vector3.zero;
		this.transform.localPosition = Vector3.zero;
	}
}
