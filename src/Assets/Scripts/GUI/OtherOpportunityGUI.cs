/*
 * Offers the player a paid revive when the car falls behind, and otherwise ends the run. Each
 * Update re-finds the four boss objects if lost and checks whether the main camera is more than 15
 * units ahead of the car. If banked corn covers the current revive price, it pauses time and shows
 * the offer. If not, and willOverTime is negative, it marks the run as ending, locks the car's x
 * and z, hides the HUD and lets the current land's boss win. isShowed stops either branch from
 * repeating until Hide.
 */
using UnityEngine;

public class OtherOpportunityGUI : MonoBehaviour {
    public bool isShowed=false;
    private GameObject sun;
    private GameObject nightFrost;
    private GameObject groundPig;
    private GameObject rainBoss;
    private GameObject car;
    public GameObject other_ff;
    public GameObject yumi;
    public GameObject textImg;
    public GameObject disImg;
    public GameObject textLabel;
    private GameObject boss;
	// Use this for initialization
	void Start () {
        TempValue.timlyRevive = false;
        // The revive price doubles per ReviveCount, so it starts at 1 for the base price of 500.
        TempValue.ReviveCount = 1;
        car = GameObject.FindWithTag("Player");
        sun= GameObject.FindWithTag("Sun");
        Hide();
	}
	
	// Update is called once per frame
	void Update () {
        
        if(sun==null){
            sun = GameObject.FindWithTag("Sun");
        }

        // tempDis becomes the largest z distance from the car to any of the four bosses.
        float tempDis = sun.transform.position.z-car.transform.position.z;

        if(nightFrost==null){
            nightFrost= GameObject.FindWithTag("NightFrost");
        }
        tempDis = Mathf.Max(tempDis,nightFrost.transform.position.z-car.transform.position.z);

        if(groundPig==null){
            groundPig= GameObject.FindWithTag("GroundPig");
        }
        tempDis = Mathf.Max(tempDis,groundPig.transform.position.z-car.transform.position.z);

        if(rainBoss==null){
            rainBoss =GameObject.FindWithTag("RainCloud");
        }
        tempDis = Mathf.Max(tempDis,rainBoss.transform.position.z-car.transform.position.z);

        // Integer division throughout: corn/500 divided by 2^(ReviveCount-1). Example: 1800 corn
        // gives 3; with ReviveCount 2 that is 3/2 = 1 and the offer shows, with ReviveCount 3 it
        // is 3/4 = 0.
        float count = (PlayerPrefs.GetInt("CornScore")/500)/(int)Mathf.Pow(2,TempValue.ReviveCount-1);

        if(count>0&&!TempValue.timlyRevive)
        {
            if(Camera.mainCamera.transform.position.z-car.transform.position.z>15&&(!isShowed))
            {
                isShowed=true;
                // A time scale of 0 freezes the run while the offer is on screen.
                Time.timeScale=0;
                Show();
            }
        }else{
            if(TempValue.willOverTime<0)
            {
               if(Camera.mainCamera.transform.position.z-car.transform.position.z>15&&(!isShowed))
                {
                    isShowed=true;
                    
                    TempValue.willOver=true;

                    // Only Y movement stays free, so the car can still fall but not drift or roll.
                    car.rigidbody.constraints=RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezePositionX|RigidbodyConstraints.FreezePositionZ;
                    GameObject gameLogic = GameObject.FindWithTag("GamingGUI");
                    GamingGUI gamingGUI = gameLogic.GetComponent<GamingGUI>();
                    gamingGUI.Hide();
                    setBossWin();
                }
            }
        }
	}

    /// <summary>
    /// Hiding restores the HUD and clears isShowed so the offer can trigger again.
    /// </summary>
    public void Hide(){
        GameObject gameLogic = GameObject.FindWithTag("GamingGUI");
        GamingGUI gamingGUI = gameLogic.GetComponent<GamingGUI>();
        gamingGUI.Show();
        isShowed=false;
        this.transform.localPosition = new Vector3(0,-35,0);
    }

    public void Show(){
        GameObject gameLogic = GameObject.FindWithTag("GamingGUI");
        GamingGUI gamingGUI = gameLogic.GetComponent<GamingGUI>();
        gamingGUI.Hide();
        // If the saved best distance exceeds this run's distance, the panel shows the shortfall
        // (best 1200, current 900 shows 300); otherwise it shows the corn price.
        if (PlayerPrefs.GetInt("BestDis", 0) > other_ff.GetComponent<Numbers>().number)
        {
            yumi.SetActive(false);
            textImg.SetActive(false);
            disImg.SetActive(true);

            textLabel.transform.localPosition = new Vector3(textLabel.transform.localPosition.x,textLabel.transform.localPosition.y, 4.36f);

            Numbers number = this.GetComponentInChildren<Numbers>();
            

            if (number)
            {
                number.number = PlayerPrefs.GetInt("BestDis", 0) - other_ff.GetComponent<Numbers>().number;
                number.setNumber();
            }
        }
        else
        {
            yumi.SetActive(true);
            textImg.SetActive(true);
            disImg.SetActive(false);
            textLabel.transform.localPosition = new Vector3(textLabel.transform.localPosition.x, textLabel.transform.localPosition.y, -0.72f);

            Numbers number = this.GetComponentInChildren<Numbers>();

            if (number)
            {
                // The price is 500 * 2^(ReviveCount-1): 500, 1000 and 2000 for counts 1, 2 and 3.
                number.number = 500 * (int)Mathf.Pow(2, TempValue.ReviveCount - 1);
                number.setNumber();
            }
        }
        this.transform.localPosition = new Vector3(5,0,0);
    }

    public void setBossWin(){
        // Land types 0–3 each map to one boss tag; any other value leaves every boss unchanged.
        switch(TempValue.curLandsType){
        case 0:
            boss = GameObject.FindWithTag("Sun");
            Sun sun = boss.GetComponent<Sun>();
            sun.setWinState(true);
        break;
        case 1:
            boss = GameObject.FindWithTag("NightFrost");
            NightFrost nightFrost = boss.GetComponent<NightFrost>();
            nightFrost.setWinState(true);
        break;
        case 2:
            boss = GameObject.FindWithTag("GroundPig");
            GroundPig groundPig = boss.GetComponent<GroundPig>();
            groundPig.setWinState(true);
        break;
        case 3:
            boss = GameObject.FindWithTag("RainCloud");
            RainBoss rainBoss = boss.GetComponent<RainBoss>();
            rainBoss.setWinState(true);
        break;
        }
    }
}
