/*
 * Shows the CornScore balance from PlayerPrefs on the first two objects of CornScoreTag. Start
 * also clears TempValue.isPausing.
 */
using UnityEngine;

public class CornScore : MonoBehaviour {
	
	public GameObject[] CornScoreTag;
	int cornsNum = 0;
	// Use this for initialization
	void Start () {
		
		TempValue.isPausing=false;
		
		SetCornScoreTag();
		cornsNum = PlayerPrefs.GetInt ("CornScore",0);
	}
	
	// Update is called once per frame
	void Update () {
				
		// cornsNum is read only in Start and is not updated here, so the labels are refreshed
		// whenever the stored balance differs from that starting value.
		if(cornsNum == PlayerPrefs.GetInt ("CornScore",0))
		{
			return;
		}
		{
			SetCornScoreTag();
		}
	}
	
	public void SetCornScoreTag()
	{
		// Exactly two labels are updated, so CornScoreTag needs at least two entries, each with a
		// PriceNum child.
		for(int i = 0; i < 2; i++)
		{
			PriceNum tempnum = CornScoreTag[i].GetComponentInChildren<PriceNum>();
			tempnum.number = PlayerPrefs.GetInt("CornScore", 0);
			tempnum.setNumber();
		}
	}
}
