/*
 * Same spawning logic as the five-level state, adapted to the eight-column table. On every fifth
 * frame, once the camera nears the current land's end, it picks a level by distance-weighted
 * chance, clones a land from it and snaps its start onto the current end. A pending theme switch
 * first inserts the transition land and a car speed boost.
 */
using UnityEngine;

public class LandsController00_NormalState : State<LandsController00>
{
		private Land[] curLandsArr;
		private Land nextLand;

	private GameObject propertyObj;
	private float propertySpeed;

		public static LandsController00_NormalState Instance ()
		{
				if (instance == null) {
						instance = new LandsController00_NormalState ();
				}
		
				return instance;
		}
	
	public override void Enter (LandsController00 Entity)
	{
		propertyObj = GameObject.FindWithTag("PropertyAppend");
		if (propertyObj) {
			PropertyAppend propertyAppendScript = propertyObj.GetComponent<PropertyAppend>();
			propertySpeed = propertyAppendScript.append_speed;
		}else {
			propertySpeed = 1.0f;
		}
	}
	
		public override void Execute (LandsController00 Entity)
		{
			
				if (Time.frameCount % 5 != 0) {
						return;
				}
			
				//当当前land.endposition与camera的距离小于某值时刷新
				float dis = Entity.currentLand.endPosition.position.z - Camera.main.transform.position.z;
				if (dis < MyValues.landRefreshDis) {
						//生成下一个land
						GameObject disObj = GameObject.FindWithTag ("DisScore");
						Numbers disScript = disObj.GetComponent<Numbers> ();
						int curDis = disScript.number;
						// rule_level starts at 0, so a distance at or beyond every threshold
						// (3000000) falls back to row 0; Length/9 gives the 14 rows.
						int rule_level = 0;
						for (int i=0; i<(Entity.landRule.Length)/9; i++) {
								if (Entity.landRule [i, 0] > curDis) {
										rule_level = i;
										break;
								}
						}
				
						float rand = UnityEngine.Random.value;
						float up = 0;
						curLandsArr = (Land[])Entity.curLands [0];
						// Weights for columns 1 to 8 are summed until they reach rand. At distance
						// 300 (row 1) with rand 0.7, the sums stay 0 through column 5, reach 0.5
						// at column 6 and 1.0 at column 7, so landsLv7 is chosen.
						for (int i=1; i<=8; i++) {
								up += Entity.landRule [rule_level, i];
								if (up >= rand) {
										curLandsArr = (Land[])Entity.curLands [i - 1];
										break;
								}
						}
				
						int len = curLandsArr.Length;
						int nextInd = UnityEngine.Random.Range(0, len);
						nextLand = curLandsArr [nextInd];
						if (Entity.curLandsType == Entity.nextLandsType) {   //如果不是中转场景
								nextLand = Entity.newLand (nextLand);
						} else if (Entity.currentLand.isMidScene) {   //如果是中转场景且当前场景也是中转场景，则无需生成新的中转场景了，因为已经生成过了。当前场景变为背后场景，从背后场景生成新的场景。
								// This switch also reloads textures through LandImageController;
								// because every theme shares duskLands, the re-pick uses the same
								// level lists.
								Entity.setCurLands (Entity.nextLandsType);
								//生成下一个land
								disObj = GameObject.FindWithTag ("DisScore");
								disScript = disObj.GetComponent<Numbers> ();
								curDis = disScript.number;
								rule_level = 0;
								for (int i=0; i<(Entity.landRule.Length)/9; i++) {
										if (Entity.landRule [i, 0] > curDis) {
												rule_level = i;
												break;
										}
								}
				
								rand = UnityEngine.Random.value;
								up = 0;
								curLandsArr = (Land[])Entity.curLands [0];
								for (int i=1; i<=8; i++) {
										up += Entity.landRule [rule_level, i];
										if (up >= rand) {
												curLandsArr = (Land[])Entity.curLands [i - 1];
												break;
										}
								}
				
								len = curLandsArr.Length;
								nextInd = UnityEngine.Random.Range(0, len);
								nextLand = curLandsArr [nextInd];
								nextLand = Entity.newLand (nextLand);
						} else {  //如果是中转场景且当前场景也不是中转场景，则生成中转场景。此后Game不会变速。
								nextLand = Entity.newLand (Entity.MidScene);
								TempValue.nextLandsType = Entity.nextLandsType;

								// The car's boost is the base value times the multiplier read in
								// Enter.
								GameObject curCar = GameObject.FindWithTag ("Player");
								Car curCarScript = curCar.GetComponent<Car> ();
								curCarScript.changingSceneAddSpeed = MyValues.addSpeedX * propertySpeed;
						}
						//设置land的新位置
						Vector3 newPosition = Entity.currentLand.endPosition.position + (nextLand.transform.position - nextLand.startPosition.position);
						//加上一小段移动
						newPosition.z += MyValues.smallCliff;
						// The offset puts the new land's startPosition on the current endPosition,
						// then smallCliff further along z; e.g. end at z 100 with the root at 0
						// and start at -20 puts the root at 120 plus smallCliff.
						nextLand.transform.position = newPosition; 
						//旧land不管了
						Entity.currentLand = nextLand;
				}
			
		}
	
		public override void Exit (LandsController00 Entity)
		{
			
		}
	
		public override bool OnMessage (LandsController00 Entity, Telegram telegram)
		{
				return true;
		}
	
		private static LandsController00_NormalState instance;
}
