/*
 * Runs the endless track with one list of five level arrays per theme. Start builds a
 * distance-keyed weight table and the four theme lists, picks the starting theme from saved
 * preferences, places that theme's first land, resets GUI counters and starts the state machine in
 * its normal state, which Update ticks every frame. setCurLands switches themes and keeps the
 * TempValue copies in step, and newLand clones a land and marks it for removal once it falls
 * behind the camera.
 */
using UnityEngine;
using System.Collections;

public class LandsController : BaseGameEntity
{
	public float[,] landRule;
	public Transform firstLandPS;
	public Land[] firstLands;
	public Land currentLand;
	public int nextLandsType = 0;
	public int curLandsType = 0;
	public ArrayList curLands;
	public ArrayList duskLands;
	public ArrayList nightLands;
	public ArrayList groundLands;
	public ArrayList rainLands;
	
	public Land MidScene;
	
	public Land[] landsLv1, landsLv2, landsLv3, landsLv4, landsLv5;
	public Land[] nightLandsLv1, nightLandsLv2, nightLandsLv3, nightLandsLv4, nightLandsLv5;
	public Land[] groundLandsLv1, groundLandsLv2, groundLandsLv3, groundLandsLv4, groundLandsLv5;
	public Land[] rainLandsLv1, rainLandsLv2, rainLandsLv3, rainLandsLv4, rainLandsLv5;
	
	private Land tempLand;
	private StateMachine<LandsController> m_pStateMachine;  
	
	/// <summary>
	/// Frees assets that are no longer referenced and forces a collection when the controller is
	/// torn down with its scene.
	/// </summary>
	void OnDestroy(){
		Debug.Log ("destroy all gameobject in scene:" + Application.loadedLevelName);
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
	}
	void Start ()
	{
		base.tag = "LandController";
		TempValue.rewardcount = 0;
		// Each row holds a distance threshold and then five weights for levels 1 to 5, summing to
		// 1; level 1 falls from 0.5 to 0.05 and level 5 rises from 0.05 to 0.5 as distance grows.
		landRule = new float[,] {
			{3000,0.5f,0.15f,0.2f,0.1f,0.05f},
			{6000,0.45f,0.145f,0.2f,0.105f,0.1f},
			{9000,0.4f,0.14f,0.2f,0.11f,0.15f},
			{12000,0.35f,0.135f,0.2f,0.115f,0.2f},
			{15000,0.3f,0.13f,0.2f,0.12f,0.25f},
			{18000,0.25f,0.125f,0.2f,0.125f,0.3f},
			{21000,0.2f,0.12f,0.2f,0.13f,0.35f},
			{24000,0.15f,0.115f,0.2f,0.135f,0.4f},
			{27000,0.1f,0.11f,0.2f,0.14f,0.45f},
			{30000,0.05f,0.1f,0.2f,0.15f,0.5f}
		};
		
		
		// List order is level order, since the state picks a list as curLands[i - 1].
		duskLands = new ArrayList ();
		duskLands.Add (landsLv1);
		duskLands.Add (landsLv2);
		duskLands.Add (landsLv3);
		duskLands.Add (landsLv4);
		duskLands.Add (landsLv5);
		
		nightLands = new ArrayList ();
		nightLands.Add (nightLandsLv1);
		nightLands.Add (nightLandsLv2);
		nightLands.Add (nightLandsLv3);
		nightLands.Add (nightLandsLv4);
		nightLands.Add (nightLandsLv5);
		
		groundLands = new ArrayList ();
		groundLands.Add (groundLandsLv1);
		groundLands.Add (groundLandsLv2);
		groundLands.Add (groundLandsLv3);
		groundLands.Add (groundLandsLv4);
		groundLands.Add (groundLandsLv5);
		
		rainLands = new ArrayList ();
		rainLands.Add (rainLandsLv1);
		rainLands.Add (rainLandsLv2);
		rainLands.Add (rainLandsLv3);
		rainLands.Add (rainLandsLv4);
		rainLands.Add (rainLandsLv5);
		
		
		// Must follow the list building, because it assigns one of these lists to curLands, and
		// must precede AddSpritesInLevel, because it sets TempValue.nextLandsType.
		setCurLands (PlayerPrefs.GetInt ("FirstLand", 0));
		
		currentLand = firstLands [curLandsType];
		currentLand.transform.position = firstLandPS.position;
		
		
		GameObject gamingGUI = GameObject.FindWithTag ("GamingGUI");
		GamingGUI gamingGUIScript = gamingGUI.GetComponent<GamingGUI> ();
		gamingGUIScript.Hide ();
		TempValue.notFinishedItemCount = 0;
		TempValue.blockItemCount = 0;
		gamingGUIScript.Show ();
		
		//添加关卡内的特制sprites
		GameObject spriteManager = GameObject.FindWithTag ("CameraPerspective");
		SpritesController spriteContrScript = spriteManager.GetComponent<SpritesController> ();
		spriteContrScript.AddSpritesInLevel (TempValue.nextLandsType);
		
		
		// ID 2 lets dispatched telegrams reach HandleMessage, which passes them to the current
		// state.
		base.SetID (2, this);
		m_pStateMachine = new StateMachine<LandsController> (this);
		m_pStateMachine.SetCurrentState (LandsController_NormalState.Instance ());

	}
	
	void Update ()
	{
		m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<LandsController> GetFSM ()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage (Telegram telegram)
	{
		return m_pStateMachine.HandleMessage (telegram);  
	}
	
	public Land newLand (Land land)
	{
		tempLand = (Land)Instantiate (land);
		tempLand.originalPosition = land.transform;
		tempLand.setPrefab ();
		return tempLand;
	}
	
	public void setCurLands (int landsType)
	{
		// Setting current and next to the same type ends any pending switch, since the state
		// compares the two to decide whether a transition land is needed.
		curLandsType = landsType;
		TempValue.curLandsType = curLandsType;
		nextLandsType = curLandsType;
		TempValue.nextLandsType = nextLandsType;
		switch (curLandsType) {
		case 0:
			curLands = duskLands;
			break;
		case 1:
			curLands = nightLands;
			break;
		case 2:
			curLands = groundLands;
			break;
		case 3:
			curLands = rainLands;
			break;
		default:
			curLands = duskLands;
			break;
		}
	}
}
