/*
 * Runs the change between two lands as a small state machine, keyed on the z distance from this
 * object to the main camera. In state 0 it freezes every boss once the current land's boss is
 * under 53 units away. When the camera comes within 48 units it frees unused assets, shows the
 * corn reward, hides the gaming GUI, stops boss tracking, slows the player's car and moves to
 * state 7. State 7 plays the boss sound, clears warnings and swaps the terrain and next boss once
 * the car passes this object. When the camera is 25 units past it, state 7 restores the GUI, car
 * speed and music and stops in state 8.
 */
using UnityEngine;

public class MidScene : MonoBehaviour {
	
	// Use this for initialization
	public GameObject switchSceneBtn;
	/// <summary>
	/// Start does not set state, so it begins at the int default 0, which is Start_State.
	/// </summary>
	int state;
	
	bool isChanged;
	private const int Start_State = 0;
	/// <summary>
	/// State 7 has no named constant, and End_State does nothing, so each MidScene runs the
	/// transition only once.
	/// </summary>
	private const int End_State = 8;

	private bool AudioPlayIng = false;
	void Start () {
		
		isChanged = false;
		AudioPlayIng = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		//background位置与摄像机的位置进行比较，位置d记录比较结果
		float d= this.gameObject.transform.position.z-Camera.main.transform.position.z;
		
		switch(state)
		{
			//游戏开始状态
		case Start_State:
		{
				float f2boss=disInBossAndThis();
				if(f2boss<53)
				{
					// Called on every frame while within 53 units, and it zeroes all four bosses,
					// not only the current one.
					BossFrozenPositionZ();
				}
				if(d<48f)
				{
					//场景卸载
					Resources.UnloadUnusedAssets();
					// Unloading and collection run only in the frame that leaves state 0.
					System.GC.Collect();

					//Reward
					RewardInMidScene();
					//状态进入7
					state=7;
					
					TempValue.inMidScene=true;
					
					//关闭gamingGUI
					GameObject obj=GameObject.FindWithTag("GamingGUI");
					GamingGUI guigaming=obj.GetComponent<GamingGUI>();
					guigaming.Hide();
					//当前遇上boss,引起对应的控制车子throughBoss减速
					controlBossInLevel(false);
					//获取Player脚本对象
					obj=GameObject.FindWithTag("Player");
					Car c=obj.GetComponent<Car>();
					//重置车子速度和力度为最低限度
					c.Reset();
					// Limits the car during the transition; state 7 writes -1 here when it
					// releases the car.
					c.priority2MaxSpeed = 20f;
						
						//Hook user 已经结束道具，使其隐藏
						GameObject obj3 = GameObject.FindWithTag("partOfMouse");
						if(obj3)
						{
							Destroy(obj3);
							// If the hook item exists, it is destroyed and a Msg_HookMouse message
							// is sent to the mouse entity.
							MessageDispatcher.Instance().DispatchMessage(0,(int)TypeID.TYPE_MOUSE,(int)MouseID.MouseID_HOOKMOUSE,MessageType.Msg_HookMouse,null);	
						}
				}
				break;
		}
			
		//可以切换场景的状态
		case 7:
		{
			// 距离一定远时暂停音乐，播放boss音效
			if(d<40 && !AudioPlayIng)
			{
				// The flag limits the boss sound to one play per MidScene; nothing resets it after
				// Start.
				AudioPlayIng = true;
				Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				a.audio.Pause ();
				a.PlayOneShot((int)AudioID.BossEveryThreeLevel);
			}
			
			GameObject[] o = GameObject.FindGameObjectsWithTag("WarningLeft");
                        if (o.Length>0)
                        {
                            // Every WarningLeft object is destroyed on each frame of state 7, so
                            // any that spawn meanwhile are removed too.
                            for (int i = o.Length - 1; i >= 0; i--)
                            {
                                Destroy(o[i]);
                            }
                        }
			
			//获取对象Player的位置
			GameObject obj=GameObject.FindWithTag("Player");
			//将background与当前位置的距离记录在d1中
			float d1= this.gameObject.transform.position.z-obj.transform.position.z;

			//距离足够远时，改变状态，并为下一次遇进场景boss做相关的准备
			if(d<-25)
			{
				state=8;
				
				TempValue.inMidScene=false;

				//激活gamingGUI
				GameObject obj1=GameObject.FindWithTag("GamingGUI");
				GamingGUI guigaming=obj1.GetComponent<GamingGUI>();
				guigaming.Show();
				
				//获取Player脚本对象
		
				Car ca=obj.GetComponent<Car>();
				//控制车子回复至原来的速度状态
				ca.changingSceneAddSpeed= -1;
				ca.priority2MaxSpeed= -1;
				
				// The skip button appears only if at least one props_SkipScene is owned and the
				// ThirdThrough flag is set.
				if( PlayerPrefs.GetInt("props_SkipScene",0) >0 && PlayerPrefs.GetInt("ThirdThrough")!=0)
				{	
					Instantiate(switchSceneBtn);
					//切换场景按钮出现的按键标志开启
					GameViewKEY.isChangeScene=true;
				}
                                // Music resumes only when an Audio object exists and the saved
                                // volume is above 0.002.
                                if (GameObject.FindWithTag("Audio") && PlayerPrefs.GetFloat("musicVol", 1) > 0.002f)
                                {
					Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
					a.audio.Play();
				}
			}
			
			//改变当前关卡与下一关卡的地形，观察代码!!!!!!!!!
			if(d1<=0 && !isChanged)
			{
				// isChanged makes the terrain and boss swap happen once, although d1 stays <= 0 on
				// later frames.
				isChanged=true;

				// throughMidScene counts transitions across all MidScene objects.
				TempValue.throughMidScene+=1;
				
				//修改地形
				//获取BackGround脚本对象
				GameObject obj1 = GameObject.FindWithTag("BackGround");
				Dusk_Tree dt=obj1.GetComponent<Dusk_Tree>();
				//修改树的透明度等
				dt.ChangeLevelBg(TempValue.nextLandsType);
				//修改背景Front sprites
				
				GameObject obj2 = GameObject.FindWithTag("CameraPerspective");
				SpritesController ss=obj2.GetComponent<SpritesController>();
				ss.AddSpritesInLevel(TempValue.nextLandsType);
				
				//当前下一关卡地形boss开始追踪
				controlBossInLevel(true);

			}
			break;}
			
			//结束状态
			case End_State:
			{
				break;
			}
			
			default:{
				break;}
		}
	}
	
	/// <summary>
	/// With false, hides every CoverObj renderer and stops tracking on all four bosses. With true,
	/// starts tracking only the boss for nextLandsType (0 Sun, 1 NightFrost, 2 GroundPig, 3
	/// RainCloud); other values do nothing.
	/// </summary>
	void controlBossInLevel(bool isTrack)
	{
		if(!isTrack)
		{
			GameObject[] objCover = GameObject.FindGameObjectsWithTag("CoverObj");
			if(objCover.Length>=1)
			{
				for(int i=0;i<objCover.Length;i++)
				{
					
					objCover[i].renderer.enabled=false;
				}
			}


			GameObject obj = GameObject.FindWithTag("Sun");
			Sun su=obj.GetComponent<Sun>();
			su.setTrack(false);
			
			GameObject obj1 = GameObject.FindWithTag("NightFrost");
			NightFrost ne=obj1.GetComponent<NightFrost>();
			ne.setTrack(false);
			
			GameObject obj2 = GameObject.FindWithTag("GroundPig");
			GroundPig gp=obj2.GetComponent<GroundPig>();
			gp.setTrack(false);
			
			GameObject obj3 = GameObject.FindWithTag("RainCloud");
			RainBoss ra=obj3.GetComponent<RainBoss>();
			ra.setTrack(false);
		}
		else if(isTrack)
		{
			switch(TempValue.nextLandsType)
			{
				case 0:{
					GameObject obj = GameObject.FindWithTag("Sun");
					Sun su=obj.GetComponent<Sun>();
					su.setTrack(true);
					break;
				}
				case 1:{
					GameObject obj1 = GameObject.FindWithTag("NightFrost");
					NightFrost ne=obj1.GetComponent<NightFrost>();
					ne.setTrack(true);
					break;
				}case 2:{
					GameObject obj2 = GameObject.FindWithTag("GroundPig");
					GroundPig gp=obj2.GetComponent<GroundPig>();
					gp.setTrack(true);
					break;
				}
				case 3:{
					GameObject obj3 = GameObject.FindWithTag("RainCloud");
					RainBoss ra=obj3.GetComponent<RainBoss>();
					ra.setTrack(true);
					break;
				}
				default:{
					break;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Returns this object's z minus the current land's boss z. An unknown land type logs an error
	/// and returns 0, which is below 53, so the bosses get frozen.
	/// </summary>
	float disInBossAndThis()
	{
		float f1;
		switch(TempValue.curLandsType)
		{
			case 0:{
				GameObject obj1 = GameObject.FindWithTag("Sun");
				f1 = this.gameObject.transform.position.z- obj1.transform.position.z;
				
				break;
			}
			case 1:{
				GameObject obj1 = GameObject.FindWithTag("NightFrost");
				f1 = this.gameObject.transform.position.z- obj1.transform.position.z;
				break;
				
			}
			case 2:{
				GameObject obj1 = GameObject.FindWithTag("GroundPig");
				f1 = this.gameObject.transform.position.z- obj1.transform.position.z;
				break;
				
			}
			case 3:{
				GameObject obj1 = GameObject.FindWithTag("RainCloud");
				f1= this.gameObject.transform.position.z- obj1.transform.position.z;
				break;
				
			}
			default:{
				Debug.Log("curLandsTypeError");
				f1=0;
				break;
			}
		}
		return f1;
	}
	//boss的速度设定为0
	void BossFrozenPositionZ()
	{
		GameObject objSun = GameObject.FindWithTag("Sun");
		objSun.rigidbody.velocity = new Vector3(0,0,0);
		GameObject objNightFrost = GameObject.FindWithTag("NightFrost");
		objNightFrost.rigidbody.velocity = new Vector3(0,0,0);
		GameObject objGroudPig = GameObject.FindWithTag("GroundPig");
		objGroudPig.rigidbody.velocity = new Vector3(0,0,0);
		GameObject objRainCloud = GameObject.FindWithTag("RainCloud");
		objRainCloud.rigidbody.velocity = new Vector3(0,0,0);
	}
	
	//当进入中间过场景，奖励message;运用道具重复刷新
	void RewardInMidScene()
	{
		// A used prop takes the place of this transition's reward: the flag is cleared and nothing
		// is shown.
		if(TempValue.propused)
		{
			TempValue.propused=false;
		}else
		{
		//如果切换场景物品boss存在，则不进行切换场景玉米的奖励
		if(!TempValue.isItemsToSwitchScene)
		{
			// rewardcount is post-incremented, so from 0 the transitions show 100, 200, 300 corns.
			// The amount only goes to the animation; no preference changes here.
			int rewardPerScene = 100 + 100*(TempValue.rewardcount++);
			GameObject objGUICamera = GameObject.FindGameObjectWithTag("GUICamera");
			if(objGUICamera)
			{
				AnimReward animreward = objGUICamera.GetComponentInChildren<AnimReward>();
				animreward.SetRewardCornsNum(rewardPerScene);
				animreward.RewardblankShow();
			}
			Debug.Log("Reward......InMidScene"+rewardPerScene);
		}
		}
	}
}
