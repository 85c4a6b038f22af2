/*
 * Reads the saved skills_VaccumPower index to pick the active straw, puts every straw on layer 31
 * and puts the chosen one plus the mouse straw on layer 12. The setters switch the chosen straw,
 * the mouse straw, StrongerStraw or straws[5] between those two layers.
 */
using UnityEngine;

public class StrawController : MonoBehaviour {

	public Straw[] straws;
	public StrawForMouse strawTomouse;
	public Straw StrongerStraw;

	// Use this for initialization
	void Start () 
	{
		MyValues.curStraw = PlayerPrefs.GetInt("skills_VaccumPower",0);

		for(int i = 0;i < straws.Length;i++)
		{
			straws[i].gameObject.layer = 31;
		}

		// The saved index must lie within straws, and the setters reuse it through
		// MyValues.curStraw.
		straws[MyValues.curStraw].gameObject.layer = 12;
		strawTomouse.gameObject.layer = 12;
		StrongerStraw.gameObject.layer= 31;
	}

	void Awake()
	{
	}
	//Called by other scripts
	public void setStrawCollison(bool IsEnable)
	{

		if (IsEnable)
		{
			straws[MyValues.curStraw].gameObject.layer = 12;
			strawTomouse.gameObject.layer = 12;
		}
		else {
			straws[MyValues.curStraw].gameObject.layer = 31;
			strawTomouse.gameObject.layer = 31;
		}
	}
	public void setFlashStraw(bool IsEnable)
	{
		if (IsEnable)
		{
			straws[MyValues.curStraw].gameObject.layer = 12;
		}
		else
		{
			straws[MyValues.curStraw].gameObject.layer = 31;
		}
	}
	public void setStrawStrongest(bool IsEnable){
		
		if (IsEnable)
		{
			StrongerStraw.gameObject.layer = 12;
		}
		else {
			StrongerStraw.gameObject.layer = 31;
		}
	}

	public void setStrawInFly(bool IsEnable){
		
		if (IsEnable)
		{
			straws[5].gameObject.layer = 12;
		}
		else {
			straws[5].gameObject.layer = 31;
		}
	}

}
