/*
 * Drives the tutorial level. Start clears progress preferences and shared counters, resumes
 * looping audio, sends a grounded message for the car and caches the Player object. Each Update
 * recomputes the extra speed MyValues.addSpeedX from distance travelled. Once the sun is more than
 * 20 units ahead of the car on z, it freezes time and shows the try-again prompt under the GUI
 * camera. FixedUpdate makes the camera follow the car, and Reset undoes the freeze, hides tutorial
 * GUI, restores counters and returns the car to the checkpoint.
 */
using UnityEngine;

public class TeachingController : MonoBehaviour {

    public OverAnimGUI overAnimGUI;
    public GameObject duskGui;
    public CheckPointController checkPointController;
    public TeachingSun teschingSun;
    public GameObject tryAgain;
	
	private bool isOvering = false;
	private GameObject car;
	// Use this for initialization
	void Start () {
		
		PlayerPrefs.SetInt("AllThrough",0);
        PlayerPrefs.SetInt("ThirdThrough", 0);
		//引导层粒子效果数量
		MyValues.smokesPerOneCloud = 55;

        if( GameObject.FindWithTag("Audio") )
        {
            Audio script = GameObject.FindWithTag ("Audio").GetComponent<Audio>();
            script.PauseLoop(false);
        }
        MessageDispatcher.Instance().DispatchMessage (0.0f, 0, MsgSender.myCar, MsgReceiver.jumpGrounded, null);
		
	    car = GameObject.FindWithTag ("Player");
		
		Time.timeScale = 1f;
		
		TempValue.notFinishedItemCount = 37;
        TempValue.curLandsType = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if( Time.frameCount % 30 == 0 )
			 System.GC.Collect();
		
		
		
		int dis = TempValue.dis;
		int remainDis = 0;
		float inc = 0;
		float backup=0;
		// Each pass compounds the top speed by another 10% and adds 0.5 per 300 units of the
		// remainder in a span of changeSceneDis + 130. dis shrinks by changeSceneDis + 50 per
		// pass, and only the last pass's backup is kept. With topSpeedX 10, changeSceneDis 1000
		// and dis 500, one pass gives 0 + 500/300*0.5 ≈ 0.83.
		do{
			backup = MyValues.topSpeedX*(Mathf.Pow(1.1f,inc)) - MyValues.topSpeedX;
			remainDis = dis % (MyValues.changeSceneDis + 130);
			backup = backup + remainDis/300f*0.5f;
			dis = dis - (MyValues.changeSceneDis + 50);
			inc++;
		}while(dis > 0);
		MyValues.addSpeedX = backup;
		
		
		float sunDiatanceCamera = teschingSun.transform.position.z - car.transform.position.z;
		// isOvering keeps the prompt from being created again on every frame while time is frozen;
		// Reset clears it.
		if( sunDiatanceCamera > 20 && !isOvering )
		{
			Time.timeScale = 0f;
			isOvering = true;
			GameObject obj = GameObject.Instantiate(tryAgain) as GameObject;
			
			GameObject cObj = GameObject.FindWithTag("GUICamera");
			
			obj.transform.parent = cObj.transform;
			obj.transform.localPosition = new Vector3(-14,0,0);
		}
	}
	
	void FixedUpdate()
    {
        MoveCamera();
    }
    
    void LateUpdate()
    {
     
    }
	
	private void MoveCamera()
    {
		
		Vector3 vec3Temp = new Vector3(
				car.transform.position.x + 30.0f,
				car.transform.position.y - 0.4f,
				car.transform.position.z + 5.5f);
		
		if(vec3Temp.y < 0f){
			vec3Temp.y = 0f;
		}else if(vec3Temp.y > 1.7f){
			vec3Temp.y = 1.7f;
		}
		
		iTween.MoveUpdate(Camera.main.gameObject,vec3Temp,1.3f);
    }
	
	public void Reset()
	{
		
		Time.timeScale = 1f;
		isOvering = false;
		
		teschingSun.setTrack(false);
		
		TempValue.isTeachMouse = false;
		duskGui.transform.localPosition = new Vector3(0,-45,0);
		
		TempValue.notFinishedItemCount = 37;
		TempValue.blockItemCount = 0;
		
		TeachingBtnAcc teachBtn = GameObject.FindWithTag("TeachingBtnAcc").GetComponent<TeachingBtnAcc>();
		teachBtn.Hide();
		
		
		Car script = car.GetComponent<Car>() ;
		script.Reset();
		checkPointController.SetCheckPoint();
	}
}
