/*
 * Variant of the track controller with one set of eight level arrays shared by all themes, where
 * the theme only chooses which textures LandImageController loads into the shared materials. Start
 * builds a 14-row distance table, fetches the image controller, picks the starting theme from
 * preferences, places the first land, resets GUI counters and starts the normal state. Each call
 * to setCurLands unloads and reloads the theme textures.
 */
using UnityEngine;
using System.Collections;

public class LandsController00 : BaseGameEntity
{
		public float[,] landRule;
		public Transform firstLandPS;
		public Land[] firstLands;
		public Land currentLand;
		public int nextLandsType = 0;
		public int curLandsType = 0;
		public ArrayList curLands;
		public ArrayList duskLands;
		public Land MidScene;
		public Land[] landsLv1, landsLv2, landsLv3, landsLv4, landsLv5, landsLv6, landsLv7, landsLv8;

		private Land tempLand;
		private LandImageController landimageload;
		private StateMachine<LandsController00> m_pStateMachine;

		void Start ()
		{
				base.tag = "LandController";
				// Must be fetched before setCurLands below, which calls into it.
				landimageload = base.GetComponent<LandImageController> ();
				// Each row holds a distance threshold and then eight weights for landsLv1 to
				// landsLv8. Under 200 only level 6 can appear, under 400 levels 6 and 7 split
				// evenly, and from 1500 on levels 1 to 5 carry most of the weight.
				landRule = new float[,] {
			{200, 0, 0, 0, 0, 0, 1, 0, 0},
			{400, 0, 0, 0, 0, 0, 0.5f, 0.5f, 0},
			{1000, 0, 0, 0, 0, 0, 0.33f, 0.33f, 0.34f},
			{1500, 0.7f, 0, 0, 0, 0, 0.1f, 0.1f, 0.1f},
			{4000, 0.3f, 0.5f, 0, 0, 0, 0.1f, 0.1f, 0},
			{6000, 0.25f, 0.5f, 0.25f, 0, 0, 0, 0, 0},
			{9000, 0.1f, 0.4f, 0.5f, 0, 0, 0, 0, 0},
			{12000, 0, 0.3f, 0.4f, 0.3f, 0, 0, 0, 0},
			{15000, 0, 0, 0.4f, 0.3f, 0.2f, 0, 0, 0.1f},
			{18000, 0, 0, 0.2f, 0.4f, 0.3f, 0, 0.1f, 0},
			{21000, 0, 0, 0.2f, 0.3f, 0.4f, 0, 0.1f, 0},
			{24000, 0, 0, 0.1f, 0.4f, 0.4f, 0, 0.1f, 0},
			{27000, 0, 0, 0, 0.4f, 0.4f, 0.1f, 0.1f, 0},
			{3000000, 0, 0, 0, 0.3f, 0.5f, 0.1f, 0.1f, 0}
		};
		

				// Order gives the level index that the state uses as curLands[i - 1].
				duskLands = new ArrayList ();
				duskLands.Add (landsLv1);
				duskLands.Add (landsLv2);
				duskLands.Add (landsLv3);
				duskLands.Add (landsLv4);
				duskLands.Add (landsLv5);
				duskLands.Add (landsLv6);
				duskLands.Add (landsLv7);
				duskLands.Add (landsLv8);

			
			
				setCurLands (PlayerPrefs.GetInt ("FirstLand", 0));
			
				currentLand = firstLands [curLandsType];
				currentLand.transform.position = firstLandPS.position;
			
			
				GameObject gamingGUI = GameObject.FindWithTag ("GamingGUI");
				GamingGUI gamingGUIScript = gamingGUI.GetComponent<GamingGUI> ();
				gamingGUIScript.Hide ();
				TempValue.notFinishedItemCount = 0;
				TempValue.blockItemCount = 0;
				TempValue.isAwardCorn = true;
				gamingGUIScript.Show ();

				//添加关卡内的特制sprites
				GameObject spriteManager = GameObject.FindWithTag ("CameraPerspective");
				SpritesController spriteContrScript = spriteManager.GetComponent<SpritesController> ();
				spriteContrScript.AddSpritesInLevel (TempValue.nextLandsType);

		
				base.SetID (2, this);
				m_pStateMachine = new StateMachine<LandsController00> (this);
				m_pStateMachine.SetCurrentState (LandsController00_NormalState.Instance ());

		}
	
		void Update ()
		{
				m_pStateMachine.SMUpdate ();
		}
	
		public StateMachine<LandsController00> GetFSM ()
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
	
		/// <summary>
		/// Every theme uses the same level lists, so only the texture set changes; unknown values
		/// fall back to dusk textures.
		/// </summary>
		public void setCurLands (int landsType)
		{
				curLandsType = landsType;
				TempValue.curLandsType = curLandsType;
				nextLandsType = curLandsType;
				TempValue.nextLandsType = nextLandsType;
				//释放场景图片
				landimageload.UnloadLandsImages ();
				//加载对应的场景图片
				TempValue.isItemsToSwitchScene = false;
				GameViewKEY.isFirstComing = false;
				Debug.Log ("GameViewKEY.isFirstComing================");
				switch (curLandsType) {
				case 0:
						curLands = duskLands;
						landimageload.LoadDuskLandsImages ();
						break;
				case 1:
						curLands = duskLands;
						landimageload.LoadNightLandsImages ();
						break;
				case 2:
						curLands = duskLands;
						landimageload.LoadGroundLandsImages ();
						break;
				case 3:
						curLands = duskLands;
						landimageload.LoadRainLandsImages ();
						break;
				default:
						curLands = duskLands;
						landimageload.LoadDuskLandsImages ();
						break;
				}
		}
}
