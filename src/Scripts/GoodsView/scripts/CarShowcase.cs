/*
 * Shows a preview of the selected permanent good while the "ShowGoodsDialogue" dialog is away from
 * its hidden z of -270. Update watches for a "CurrForeverGood" item. It builds the preview once
 * with ShowCaseUpdate and DiscriptionUpdate, then saves a screenshot. The exsit flag stops this
 * from repeating on later frames. When the selection or the dialog goes away, both the car and the
 * description objects are destroyed and the flag is reset. The car body comes from prefab_body,
 * and the driver and wheel textures are chosen by index from the stored current values.
 */
using UnityEngine;

public class CarShowcase : MonoBehaviour {
	public Texture2D[] image_driver;
	public GameObject[] prefab_body;
	public Texture2D[] image_wheels;
	public GameObject[] prefab_dis;
	public string[] property_driver,property_wheels;
	GameObject car,discription;
	/// <summary>
	/// Set to true once a preview has been built for the current selection. It is cleared as soon
	/// as the selection or the dialog goes away.
	/// </summary>
	bool exsit;
	GameObject gooddialogue;
	// Use this for initialization
	void Start () {
		exsit = false;
		// The dialog is looked up only once, so it must exist when Start runs.
		gooddialogue = GameObject.FindWithTag("ShowGoodsDialogue");
	}
	
	// Update is called once per frame
	void Update () {
		GameObject foreverGoodNow = GameObject.FindWithTag("CurrForeverGood");
		if(foreverGoodNow && gooddialogue.transform.position.z != -270)
		{
			if(exsit)
				return;
			BtnGoodsForever tempGF = foreverGoodNow.GetComponent<BtnGoodsForever>();
			ShowCaseUpdate(tempGF.objectType, tempGF.objectDemo);
			DiscriptionUpdate(tempGF.objectType, tempGF.objectDemo);
			// The screenshot is taken in the same frame the preview objects are created.
			Application.CaptureScreenshot("shareShopShow.jpg");
			exsit = true;
		}
		else
		{			
			exsit = false;
			if(car)
			{
				Destroy(car);
			}
			if(discription)
			{
				Destroy(discription);
			}
		}
	}
	
	void ShowCaseUpdate(int goodtype, int goodemo)
	{
		switch(goodtype)
		{
			case 0:
				CarbodyUpdate( goodemo);
				break;
			
			case 1:
				// Driver and wheel goods are shown on the player's current car. The body is built
				// only when no preview car exists yet.
				if(!car)
				CarbodyUpdate(PlayerPrefs.GetInt("CurrentCar", 0));
				car.transform.localPosition = new Vector3(3.3f, -1.6f, 10);
				DriverUpdate(goodemo);
				car.transform.localScale = new Vector3(45,45,45);
				break;
			case 2:
				if(!car)
				CarbodyUpdate(PlayerPrefs.GetInt("CurrentCar", 0));
				car.transform.localPosition = new Vector3(3.3f, -1.6f, 10);
				WheelsUpdate(goodemo);
				car.transform.localScale = new Vector3(45,45,45);
				break;
		}
	}
	
	/// <summary>
	/// Destroys the object tagged "Player" so that only the preview car carries the driver and
	/// wheel tags. It then builds the body at the given index, which must be within prefab_body.
	/// The stored current driver and wheels are applied before the car is positioned.
	/// </summary>
	void CarbodyUpdate(int index)
	{
		GameObject player = GameObject.FindWithTag("Player");
		if(player)
		{
			Destroy(player);
		}
		car = Instantiate(prefab_body[index]) as GameObject;
		car.transform.parent = transform.parent;
		// The driver and wheel textures are applied right after the body is created, because the
		// "Driver" and "CarWheel" tags are looked up on the new body.
		DriverUpdate(PlayerPrefs.GetInt("CurrentCharacter", 0));
		WheelsUpdate(PlayerPrefs.GetInt("CurrentWheels", 0));
		
		
		
		car.transform.localPosition = new Vector3(3.3f, -1.6f, 10);
		car.transform.localScale = new Vector3(45,45,45);
	}
	void DriverUpdate(int index)
	{
		GameObject driver = GameObject.FindWithTag("Driver");
		driver.renderer.material.mainTexture = image_driver[index];
	}
	void WheelsUpdate(int index)
	{
		GameObject wheelb = GameObject.FindWithTag("CarWheelB");
		wheelb.renderer.material.mainTexture = image_wheels[index];
		GameObject wheelf = GameObject.FindWithTag("CarWheelF");
		wheelf.renderer.material.mainTexture = image_wheels[index];
	}
	
	void DiscriptionUpdate(int goodtype, int goodemo)
	{
		switch(goodtype)
		{
			case 0:
				
				// With goodtype fixed at 0, this reduces to goodemo, so car 3 uses prefab_dis[3].
				int index = goodtype * 10 + goodemo + goodtype;
				discription = Instantiate(prefab_dis[index]) as GameObject;
				break;
			case 1:
				// Item 0 of the driver and wheel goods reuses prefab_dis[0]. Other items use a
				// shared prefab, 11 for drivers and 12 for wheels, whose text comes from
				// property_driver or property_wheels at the same index.
				if(goodemo == 0)
				{
					discription = Instantiate(prefab_dis[0]) as GameObject;
				}
				else
				{
					discription = Instantiate(prefab_dis[11]) as GameObject;
					DiscriptionInCase cardiscrip = discription.GetComponentInChildren<DiscriptionInCase>();
					cardiscrip.TextSet(property_driver[goodemo]);
				}
				break;
			case 2:
				if(goodemo == 0)
				{
					discription = Instantiate(prefab_dis[0]) as GameObject;
				}
				else
				{
					discription = Instantiate(prefab_dis[12]) as GameObject;
					DiscriptionInCase cardiscrip = discription.GetComponentInChildren<DiscriptionInCase>();
					cardiscrip.TextSet(property_wheels[goodemo]);
				}
				break;
		}
		// This runs after the switch for every type, so a goodtype other than 0, 1 or 2 leaves
		// discription without a new object.
		discription.transform.parent = transform.parent;
		discription.transform.localPosition = new Vector3(-7.6f, -2.34f, 10);
	}
}
