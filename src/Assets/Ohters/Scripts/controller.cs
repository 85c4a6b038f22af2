/*
 * Drives the run's camera and speed from shared static state. Start resets the TempValue flags,
 * sets up the background and boss tracking for TempValue.curLandsType, and finds the player car.
 * Update recomputes MyValues.addSpeedX from TempValue.dis and decides when a chest appears.
 * FixedUpdate moves the main camera through iTween, framing the boss from afar in normal play and
 * up close while willOver is set, and stops after gameover.
 */
using UnityEngine;


public class controller : MonoBehaviour {
	GameObject car;
	GameObject propertyObj;
	
	float propertyGrowth;
  
	
	// Use this for initialization
	void Start () {
		propertyObj = GameObject.FindWithTag("PropertyAppend");
		if(GameObject.FindWithTag("Audio")){
			Audio audio0 = GameObject.FindWithTag("Audio").GetComponent<Audio>();	
		   audio0.PauseLoop(false);				
		}
		
    	TempValue.willOverTime = -1f;
		
		TempValue.showChestDis = 0;
    	TempValue.showChest = false;
    	TempValue.fillSpeedUp = false;
    	MyValues.addSpeedX = 0;
		TempValue.inMidScene = false;
		TempValue.willOver = false;
		TempValue.gameover = false;
		// setScene runs after the flags are reset. It needs the BackGround object and the tagged
		// boss for the current land type to exist.
		setScene();
		car = GameObject.FindWithTag("Player");
		
		GameObject achi = GameObject.FindWithTag("AchievementController");
		if(achi == null)
			Time.timeScale = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(car == null)
			car = GameObject.FindWithTag("Player");
		
		if(propertyObj){
			PropertyAppend property0 = propertyObj.GetComponent<PropertyAppend>();
			propertyGrowth = property0.append_speedgrowth;
		}else{
			propertyGrowth = 1.0f;
		}
		
    	if(MyValues.addSpeedX < 14){
			int dis1 = TempValue.dis;
			int temp_dis6 = 0;
			float temp_speedX = 0f;			
			float i = 0f;
			// Each pass adds one exponential step per segment of changeSceneDis+50, and only the
			// last pass's value is kept. For example, with topSpeedX 10, changeSceneDis 1000, dis
			// 1500 and growth 1: pass one gives 0 + (1500 % 1130)/300 ≈ 1.23 and dis1 becomes 450.
			// Pass two gives 3.82 + 450/300 = 5.32, and dis1 goes negative, ending the loop.
			do{
				temp_speedX = MyValues.topSpeedX * Mathf.Pow(1.382f,i) - MyValues.topSpeedX;
				temp_dis6 = dis1%(MyValues.changeSceneDis+130);
				temp_speedX += ( temp_dis6/300f ) * 1.0f * propertyGrowth;
				
				dis1 -= (MyValues.changeSceneDis+50);
				i++;
			}while(dis1 > 0);
			MyValues.addSpeedX = temp_speedX;
		}else{
			// Once addSpeedX is 14 or more, it is pinned to 14 and the loop no longer runs.
			MyValues.addSpeedX = 14;
		}
		
			// Chest spacing widens with distance: 1200 below 9000, 2000 up to 20000, and 3500
			// beyond. A showChestDis of -1 blocks further chests until it is zero or more again
			// and showChest is false.
			if(TempValue.dis > 20000){
				if(TempValue.dis - TempValue.showChestDis > 3500 && !TempValue.showChest && TempValue.showChestDis >= 0){
				   	Debug.Log("showChest");
			    	TempValue.showChest = true;
			    	TempValue.showChestDis = -1;
		    	}
			}else if(TempValue.dis > 9000){
				if(TempValue.dis - TempValue.showChestDis > 2000 && !TempValue.showChest && TempValue.showChestDis >= 0){
				   	Debug.Log("showChest");
			    	TempValue.showChest = true;
			    	TempValue.showChestDis = -1;
		    	}
			}else if(TempValue.dis - TempValue.showChestDis > 1200 && !TempValue.showChest && TempValue.showChestDis >= 0){	
				   	Debug.Log("showChest");
			    	TempValue.showChest = true;
			    	TempValue.showChestDis = -1;
		    }
	}
	
	void FixedUpdate(){
		
		// After gameover neither branch runs, so the camera stays where it is.
		if(!TempValue.willOver && !TempValue.gameover){
			MoveCamera();
		}else if(TempValue.willOver &&  !TempValue.gameover){
			Debug.Log("aaaaaaaa===");
			CameraWithBoss();
		}
	}
	
	void LateUpdate(){
		
	}
	
	void CameraWithBoss(){
		Vector3 temp0 = new Vector3(car.transform.position.x + 30,car.transform.position.y - 0.4f,car.transform.position.z + 5.5f);
		switch(TempValue.curLandsType){
			case 0:
				
				GameObject sun = GameObject.FindWithTag("Sun");
				float dis = 0.8f;
		    	// The target sits 0.8 behind the boss in z only while the boss is more than 0.7
		    	// ahead of this object. Otherwise the car-follow target is kept.
		    	if(sun.transform.position.z - transform.position.z > dis-0.1f){
					temp0 = new Vector3(30,0,sun.transform.position.z - dis);
				}
				if(TempValue.willOverTime == -1)
		    		TempValue.willOverTime = Time.time;
				
				break;
			case 1:
				
				GameObject nightFrost = GameObject.FindWithTag("NightFrost");
				
				float dis1 = 0.8f;
		    	if(nightFrost.transform.position.z - transform.position.z > dis1-0.1f){
					temp0 = new Vector3(30,0,nightFrost.transform.position.z - dis1);
				}
				if(TempValue.willOverTime == -1)
		    		TempValue.willOverTime = Time.time;
				
				break;
			case 2:
				
				GameObject groundPig = GameObject.FindWithTag("GroundPig");
				
				float dis2 = 0.8f;
		    	if(groundPig.transform.position.z - transform.position.z > dis2-0.1f){
					temp0 = new Vector3(30,0,groundPig.transform.position.z - dis2);
				}
				if(TempValue.willOverTime == -1)
		    		TempValue.willOverTime = Time.time;
				
				break;
			case 3:
				
				GameObject rainCloud = GameObject.FindWithTag("RainCloud");
				
				float dis3 = 0.8f;
		    	if(rainCloud.transform.position.z - transform.position.z > dis3-0.1f){
					temp0 = new Vector3(30,0,rainCloud.transform.position.z - dis3);
				}
				if(TempValue.willOverTime == -1)
		    		TempValue.willOverTime = Time.time;
				
				break;
        }
		
		float dis4 = 0.5f;
		// When this object is less than 0.4 ahead of the car in z, the boss phase ends by clearing
		// willOver, and the target returns to following the car.
		if(transform.position.z - car.transform.position.z < dis4-0.1f){
		     TempValue.willOver = false;
			 temp0 = new Vector3(car.transform.position.x + 30,car.transform.position.y - 0.4f,car.transform.position.z + 5.5f);
		}
		
		// Height is clamped to 0 to 1.7, so a car at y 3 gives a target y of 1.7 rather than 2.6.
		if(temp0.y < 0){
		   	temp0.y = 0;
		}else if(temp0.y > 1.7f){
		   	temp0.y = 1.7f;
		}
		
		iTween.MoveUpdate(Camera.main.gameObject,temp0 ,1.3f);
	}
	
	void MoveCamera(){
		if(car == null)
			car = GameObject.FindWithTag("Player");
		
		// The default target follows the car: 30 along x, 0.4 below it, and 5.5 ahead in z.
		Vector3 temp0 = new Vector3(car.transform.position.x + 30,car.transform.position.y - 0.4f,car.transform.position.z + 5.5f);
		switch(TempValue.curLandsType){
			case 0:
				
				GameObject sun = GameObject.FindWithTag("Sun");
				float dis = 6.5f;
		    	// Locks to the boss, 6.5 behind it, while the boss is more than 6.4 ahead of this
		    	// object.
		    	if(sun.transform.position.z - transform.position.z > dis -0.1f){
					temp0 = new Vector3(30,0,sun.transform.position.z - dis);
				}
				
				break;
			case 1:
				
				GameObject nightFrost = GameObject.FindWithTag("NightFrost");
				
				float dis1 = 6.5f;
		    	if(nightFrost.transform.position.z - transform.position.z > dis1-0.1f){
					temp0 = new Vector3(30,0,nightFrost.transform.position.z - dis1);
				}
				
				break;
			case 2:
				
				GameObject groundPig = GameObject.FindWithTag("GroundPig");
				
				float dis2 = 6.5f;
		    	if(groundPig.transform.position.z - transform.position.z > dis2-0.1f){
					temp0 = new Vector3(30,0,groundPig.transform.position.z - dis2);
				}
				
				break;
			case 3:
				
				GameObject rainCloud = GameObject.FindWithTag("RainCloud");
				
				float dis3 = 6.5f;
		    	if(rainCloud.transform.position.z - transform.position.z > dis3-0.1f){
					temp0 = new Vector3(30,0,rainCloud.transform.position.z - dis3);
				}
				
				break;
        }
		
		float dis4 = 0.5f;
		if(transform.position.z - car.transform.position.z < dis4-0.1f){
			temp0 = new Vector3(car.transform.position.x + 30,car.transform.position.y - 0.4f,car.transform.position.z + 5.5f);
		}
		
		if(temp0.y < 0){
		   	temp0.y = 0;
		}else if(temp0.y > 1.7f){
		   	temp0.y = 1.7f;
		}
		
		iTween.MoveUpdate(Camera.main.gameObject,temp0 ,1.3f);
	}
	
	/// <summary>
	/// Land types 0 to 3 map to the Sun, NightFrost, GroundPig and RainCloud objects, whose
	/// component gets setTrack(true). Any other value only changes the background.
	/// </summary>
	void setScene(){
		GameObject bg = GameObject.FindWithTag("BackGround");
		Dusk_Tree background = bg.GetComponent<Dusk_Tree>();
		background.ChangeLevelBg(TempValue.curLandsType);
		
		switch(TempValue.curLandsType){
			case 0:
				GameObject sun = GameObject.FindWithTag("Sun");
				Sun emmiters0 = sun.GetComponent<Sun>();
				emmiters0.setTrack(true);
				break;
			case 1:
				GameObject nightFrost = GameObject.FindWithTag("NightFrost");
				NightFrost emmiters1 = nightFrost.GetComponent<NightFrost>();
				emmiters1.setTrack(true);
				break;
			case 2:
				GameObject groundPig = GameObject.FindWithTag("GroundPig");
				GroundPig emmiters2 = groundPig.GetComponent<GroundPig>();
				emmiters2.setTrack(true);
				break;
			case 3:
				GameObject rainCloud = GameObject.FindWithTag("RainCloud");
				RainBoss emmiters3 = rainCloud.GetComponent<RainBoss>();
				emmiters3.setTrack(true);
				break;
        }
	}

}
