/*
 * Runs the player car. Start restores the shock-absorber item from PlayerPrefs, registers the car
 * for messages, creates a speed machine and a jump machine, and records its enabled renderers in
 * MyValues.carRenderers. Update ticks both machines and blinks the car while TempValue.noHarm is
 * set, and FixedUpdate caps falling speed and damps pitch. HandleMessage handles smoke and straw
 * messages here and forwards all but setSmoke to both machines, whose states call back into the
 * public methods.
 */
using UnityEngine;
using System.Collections.Generic;
public class Car : BaseGameEntity {
	private float dTime = 0;
	private bool carVisible;

	public GameObject[] wheelShock;
	
	public GameObject headLight;
	public GameObject functionCollider;
	public GameObject flyAnim;
	
	public GameObject flyWheelL;
	public GameObject flyWheelR;
	public GameObject smoke;
	
	private Vector3 tempVec3;
	//=====================新道具带过来的===========
	private GameObject currHalfAnim, currDropAnim;
	public GameObject  partOfMouse, drop_mouse;
	public GameObject  partOfNightDuck, drop_nightDuck;
	public GameObject  partOfApple, drop_Apple;
	public GameObject  partOfFrog, drop_frog;
	
	//==========================导航速度有时锁死==============================
	public float maxSpeed;
	/// <summary>
	/// Speed caps read by Car_GlobalState_Acc: priority2MaxSpeed wins when above zero, then
	/// priorityMaxSpeed when above zero, then maxSpeed; -1 leaves a cap unused.
	/// </summary>
	public float priorityMaxSpeed = -1;
	public float priority2MaxSpeed = -1;
	public float changingSceneAddSpeed = -1;
	//==================================================
	public CarWheel carWheelF;
	public CarWheel carWheelB;
	bool isT, isF;
	
	private StateMachine<Car> m_pStateMachine_Jump;
	private StateMachine<Car> m_pStateMachine_Acc;
	
	void Start(){
		TempValue.isProtected=false;
		tag = "Player";
		flyAnim.renderer.enabled = false;
		flyWheelL.renderer.enabled = false;
		flyWheelR.renderer.enabled = false;
		
		rigidbody.angularDrag = MyValues.angleDragSmall;
		
		//=======================tempValue===============
		int shockIndex =PlayerPrefs.GetInt("ShockAbsorberNum", 0);
		// A stored shock absorber item is used only when none is active: with ShockAbsorberNum 0
		// and props_ShockAbsorber 2, the active count becomes 3 and the stock drops to 1.
		if(shockIndex==0 && PlayerPrefs.GetInt("props_ShockAbsorber", 0)>0){
			shockIndex = 3;
			PlayerPrefs.SetInt("ShockAbsorberNum", shockIndex);
			PlayerPrefs.SetInt("props_ShockAbsorber", PlayerPrefs.GetInt("props_ShockAbsorber", 1)-1);
		}
		if(shockIndex>0){
			continueShockWheels();
		}
		
		SetID(MsgSender.myCar,this);
		//====================================================
		m_pStateMachine_Acc = new StateMachine<Car>(this);
        m_pStateMachine_Acc.SetGlobalStateState(Car_GlobalState_Acc.Instance());
        m_pStateMachine_Acc.SetCurrentState(Car_SpeedNormalState_Acc.Instance());
		
		m_pStateMachine_Jump = new StateMachine<Car>(this);
        m_pStateMachine_Jump.SetGlobalStateState(Car_GlobalState_Jump.Instance());
        m_pStateMachine_Jump.SetCurrentState(Car_NormalState_Jump.Instance());
		
		MessageDispatcher.Instance().DispatchMessage(0.0f,0,MsgSender.myCar,MsgReceiver.jumpGrounded,null);
		// The renderer list is shared through MyValues, so it is cleared before this car fills it;
		// only renderers enabled now are taken, which leaves out the fly visuals hidden above.
		MyValues.carRenderers.Clear();
		Renderer[] renderers=gameObject.GetComponentsInChildren<Renderer>();
		for(int i=0;i<renderers.Length;i++){
			if(renderers[i].enabled){
				MyValues.carRenderers.Add(renderers[i]);
			}
		}
	}
	
	void Update () {
		m_pStateMachine_Acc.SMUpdate();
		m_pStateMachine_Jump.SMUpdate();
		// While noHarm is set, the car blinks for 2 s from noHarmTime, toggling every 0.15 s;
		// afterwards carVisible is set true before one last CarVisible call, which ends on alpha
		// 1.
		if(TempValue.noHarm){
			if(Time.time-TempValue.noHarmTime<2){
				dTime+=Time.deltaTime;
			     if(dTime>0.15f){
								dTime-=0.15f;
								CarVisible();
				}
			}
			else{
				TempValue.noHarm = false;
				dTime = 0;
				carVisible=true;
				CarVisible();
			}
		}
		if(transform.position.y<-40){
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		
	}
	
	/// <summary>
	/// Flips carVisible and fades the whole car instantly (time 0): from true it goes to alpha 1,
	/// from false to alpha 0.
	/// </summary>
	void CarVisible(){
		if(carVisible){
			carVisible = false;
			iTween.FadeTo(gameObject,1, 0);
		}
		else{
			carVisible = true;
			iTween.FadeTo(gameObject,0, 0);
		}
	}
	
	void FixedUpdate(){
		//速度控制=========================
		tempVec3 = rigidbody.velocity;
		if(tempVec3.y < -MyValues.topSpeedY) tempVec3.y = -MyValues.topSpeedY;
		rigidbody.velocity = tempVec3;
		//角速度控制=========================
		rigidbody.angularDrag = MyValues.angleDragSmall;
		float maxAngle = 10;
		if(rigidbody.rotation.x <= 315 && rigidbody.rotation.x >= 180){
			tempVec3 = rigidbody.angularVelocity;
			if(tempVec3.x < 0) {
				tempVec3.x = 0;
				rigidbody.angularVelocity = tempVec3;
				rigidbody.AddRelativeTorque(Vector3.left*500000);
			}
		}
		else if(rigidbody.rotation.x <= 180 && rigidbody.rotation.x >= 30) {
			tempVec3 = rigidbody.angularVelocity;
			if(tempVec3.x > 0) {
				tempVec3.x = 0;
				rigidbody.angularVelocity = tempVec3;
				rigidbody.AddRelativeTorque(Vector3.right*500000);
			}
		}
		
		// With maxAngle 10, an Euler x from 180 to 350 still turning negative, or from 10 to 180
		// still turning positive, has that spin zeroed and a large opposing relative torque added.
		if(rigidbody.rotation.eulerAngles.x <= 360-maxAngle && rigidbody.rotation.eulerAngles.x >= 180){
			tempVec3 = rigidbody.angularVelocity;
			if(tempVec3.x < 0) {
				tempVec3.x = 0;
				rigidbody.angularVelocity = tempVec3;
				rigidbody.AddRelativeTorque(Vector3.left*500000);
			}
		}
		else if(rigidbody.rotation.eulerAngles.x >= maxAngle && rigidbody.rotation.eulerAngles.x <= 180) {
			tempVec3 = rigidbody.angularVelocity;
			if(tempVec3.x > 0) {
				
				tempVec3.x = 0;
				rigidbody.angularVelocity = tempVec3;
				rigidbody.AddRelativeTorque(Vector3.right*500000);
			}
		}
	}
	
	public StateMachine<Car> GetFSM_Jump(){
		return m_pStateMachine_Jump;
	}
	
	public StateMachine<Car> GetFSM_Acc(){
		return m_pStateMachine_Acc;
	}
	
	
	
	/// <summary>
	/// Returns true for every message; setSmoke is fully handled here, while the straw messages are
	/// handled and then, like all others, passed on to the speed and jump machines.
	/// </summary>
	public override bool HandleMessage(Telegram telegram){
		if(telegram.Msg == MsgReceiver.setSmoke){
			GameObject smokeObj = (GameObject)Instantiate(smoke);
			Vector3 smokePos = GameObject.FindWithTag("SmokePosition").transform.position;
			smokeObj.transform.position= new Vector3(smokePos.x+Random.Range(-0.6f, 0.6f),smokePos.y+Random.Range(-0.6f, 0.6f),smokePos.z+Random.Range(-0.6f, 0.6f));
			return true;
		}
		//teach ===================
		if(telegram.Msg == MsgReceiver.corncobChange){
			TeachingSun sunScript=GameObject.FindWithTag("Sun").GetComponent<TeachingSun>();
			// The current land type selects the prefab pair before the half animation is spawned;
			// a type outside 0 to 3 keeps the previous pair.
			controlAnimInlevel(TempValue.curLandsType);
			makeStrawFalse(currHalfAnim);
		}
		
		if(telegram.Msg == MsgReceiver.strawRecover){
			makeStrawTrue(currDropAnim);
		}
		//=============================
		m_pStateMachine_Acc.HandleMessage(telegram);
		m_pStateMachine_Jump.HandleMessage(telegram);
		return true;
	}
	
	private void controlAnimInlevel(int levelType){
		switch (levelType) {
		case 0:
			currHalfAnim = partOfMouse;
			currDropAnim = drop_mouse;
			break;
		case 1:
			currHalfAnim = partOfNightDuck;
			currDropAnim = drop_nightDuck;
			break;
		case 2:
			currHalfAnim = partOfApple;
			currDropAnim = drop_Apple;
			break;
		case 3:
			currHalfAnim = partOfFrog;
			currDropAnim = drop_frog;
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Turns off straw collisions, spawns the half prefab as a child of the car at the
	/// MousePosition marker, sets Num_corn to 1 and calls StrawAnimPlusControl.
	/// </summary>
	private void makeStrawFalse(GameObject halfAnim){
		StrawController strawController=GetComponentInChildren<StrawController>();
		strawController.setStrawCollison(false);
		
		GameObject mousePosition=GameObject.FindWithTag("MousePosition");
		GameObject partMouse= (GameObject)Instantiate(halfAnim);
		partMouse.transform.parent = transform;
		GameObject strawAnimObj=GameObject.FindWithTag("Straw_Anim");
		StrawAnim strawAnimScript=strawAnimObj.GetComponent<StrawAnim>();
		strawAnimScript.Num_corn=1;
		strawAnimScript.StrawAnimPlusControl();
		partMouse.transform.position=mousePosition.transform.position;
	}
	
	/// <summary>
	/// Turns straw collisions back on and launches the drop prefab from the MousePosition marker at
	/// 12 units per second along z; it is not parented to the car.
	/// </summary>
	private void makeStrawTrue(GameObject dropAnim){
		StrawController strawController=GetComponentInChildren<StrawController>();
		strawController.setStrawCollison(true);
		GameObject mousePosition=GameObject.FindWithTag("MousePosition");
		GameObject dropMouse= (GameObject)Instantiate(dropAnim);
		dropMouse.transform.position=mousePosition.transform.position;
		dropMouse.rigidbody.velocity=new Vector3(0f,0f,12f);
	}
	//=====================================================
	
	public void Reset(){
		m_pStateMachine_Acc.ChangeState(Car_SpeedNormalState_Acc.Instance());
		MessageDispatcher.Instance().DispatchMessage(0.0f,0,(int)global::ID.ID_ACCMASK,MsgReceiver.CarRunReset,null);
	}
	
	public void HitSth(){
	}
	
	/// <summary>
	/// Called by name when the carSetFly tween of Car_SpeedUpState_Acc completes: starts the
	/// looping wind sound and swaps the fly wheels for the flying animation.
	/// </summary>
	public void SetFly(){
		AudioSingle audioScript=GameObject.FindWithTag("SingleAudio").GetComponent<AudioSingle>();
		audioScript.PlayLoop(MySingleValue.runWind01);
		flyWheelL.renderer.enabled = false;
		flyWheelR.renderer.enabled = false;
		flyAnim.renderer.enabled = true;
		GameObject anim=GameObject.FindWithTag("StrawFlyAnim");
		anim.renderer.enabled = true;
	}
	
	public void setPrepareFly(){
		flyWheelL.renderer.enabled = true;
		flyWheelR.renderer.enabled = true;
	}
	//==============================================
	public void pauseCollider(bool isPause){
		GameObject colliderBottom=GameObject.FindWithTag("ColiderBottom");
		BoxCollider colliderB=colliderBottom.GetComponent<BoxCollider>();
		GameObject colliderChassis=GameObject.FindWithTag("ColliderChassis");
		BoxCollider colliderC=colliderChassis.GetComponent<BoxCollider>();
		GameObject colliderBody=GameObject.FindWithTag("ColliderBody");
		BoxCollider colliderBd=colliderBody.GetComponent<BoxCollider>();
		GameObject carWhole=GameObject.FindWithTag("CarWhole");
		carWhole.collider.enabled=isPause;
		colliderBd.enabled=isPause;
		colliderB.enabled=isPause;
		if(isPause){
			colliderChassis.layer=18;
			carWhole.layer=23;
		}
	
		colliderC.enabled=isPause;
		StrawController strawController=GetComponentInChildren<StrawController>();
		strawController.setStrawCollison(isPause);
		if(!isPause){
			strawController.setStrawStrongest(false);
		}
	}
	
	public void ShockWheelsAnima(){
		for(int i=0; i<wheelShock.Length; i++){
			AnimateOnce a = wheelShock[i].GetComponent<AnimateOnce>();
			a.play();
		}
	}
	
	/// <summary>
	/// Shows or hides the shock wheels and keeps MyValues.carRenderers in step: each true call adds
	/// one entry per wheel and each false call removes one.
	/// </summary>
	public void addCarShockWheels(bool isUsed){
		for(int i=0; i<wheelShock.Length; i++){
			wheelShock[i].renderer.enabled=isUsed;
			if(isUsed){
				MyValues.carRenderers.Add(wheelShock[i].renderer);
				AnimateOnce a = wheelShock[i].GetComponent<AnimateOnce>();
				a.play();
			}else{
				MyValues.carRenderers.Remove(wheelShock[i].renderer);
			}
		}
	}
	
	/// <summary>
	/// Shows and animates the shock wheels without touching carRenderers, since Start collects the
	/// enabled renderers after this runs.
	/// </summary>
	private void continueShockWheels(){
		for(int i=0; i<wheelShock.Length; i++){
			wheelShock[i].renderer.enabled=true;
			AnimateOnce a = wheelShock[i].GetComponent<AnimateOnce>();
			a.play();
		}
	}
	
}
