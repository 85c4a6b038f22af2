using UnityEngine;

public class ShoppingTip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		startTime=0;
	}
	
	// Update is called once per frame
	void Update () {


		// Whole real-time seconds, so the tip changes about every 7 seconds, independent of
		// timeScale.
		if(Mathf.RoundToInt(Time.realtimeSinceStartup)-startTime>6)
		{
			startTime=Mathf.RoundToInt(Time.realtimeSinceStartup);
			//更新
			TipsUpdate();
		}
	}
	
	
	public tk2dTextMesh textrue;
	public string[] tips;
	private int startTime;
	
	
	//Detail Info
	//Awake is used to initialize any variables or game state before the game starts. Awake is called only once during the lifetime of the script instance.
	void Awake () {

	}
	
	void TipsUpdate() {
		if(textrue)
		{
			// tips must not be empty.
			int Temp=Random.Range(0,tips.Length);
			textrue.text= tips[Temp];
			textrue.Commit();
		}
	}
	
}
