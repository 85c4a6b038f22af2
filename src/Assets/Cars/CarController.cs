/*
 * Sets up the chosen car when the scene starts: it counts the play in PlayerPrefs, reads the saved
 * car, character and wheel indices, replaces the Player-tagged object with the selected car prefab
 * at position, and then textures and animates the driver and both wheels found by tag.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	public Vector3 position;
	public int useCar;
	public int useDriver;
	public int useWheel;

	public GameObject[] cars;
	public Texture[] drivers;
	public Texture[] wheels;
	
	public Texture[] driversAnima01;
	public Texture[] driversAnima02;
	public Texture[] driversAnima03;
	public Texture[] driversAnima04;
	public Texture[] driversAnima05;
	public Texture[] driversAnima06;
	private Texture[][] driversAnimaNormal;
	
	public Texture[] driversAnimaS01;
	public Texture[] driversAnimaS02;
	public Texture[] driversAnimaS03;
	public Texture[] driversAnimaS04;
	public Texture[] driversAnimaS05;
	public Texture[] driversAnimaS06;
	private Texture[][] driversAnimaSpeed;

	void Start () {
		PlayerPrefs.SetInt("PlayGame_Num", (PlayerPrefs.GetInt("PlayGame_Num", 0) + 1));
		
		// The six per-driver animation sets are gathered so useDriver indexes them like drivers,
		// so a saved character index must be from 0 to 5 and valid for drivers as well.
		driversAnimaNormal = new Texture[][] {
											driversAnima01,
											driversAnima02,
											driversAnima03,
											driversAnima04,
											driversAnima05,
											driversAnima06,
											};
			
		driversAnimaSpeed = new Texture[][] {
											driversAnimaS01,
											driversAnimaS02,
											driversAnimaS03,
											driversAnimaS04,
											driversAnimaS05,
											driversAnimaS06,
											};
		useCar = PlayerPrefs.GetInt("CurrentCar",0);
		useDriver = PlayerPrefs.GetInt("CurrentCharacter",0);
		useWheel = PlayerPrefs.GetInt("CurrentWheels",0);
		GameObject p = GameObject.FindWithTag("Player");
		Destroy(p);
		GameObject car = (GameObject)Instantiate(cars[useCar]);
		car.transform.position = this.position;
		
		GameObject driver = GameObject.FindWithTag("Driver");
		// Setting sharedMaterial changes the texture for every renderer using that material, not
		// just this instance.
		driver.renderer.sharedMaterial.mainTexture = drivers[useDriver];
		CharacterAnima driverScript=driver.GetComponent<CharacterAnima>();
			driverScript.NormalAnima=driversAnimaNormal[useDriver];
			driverScript.HappyAnima=driversAnimaSpeed[useDriver];
			
		GameObject wheelB = GameObject.FindWithTag("CarWheelB");
		wheelB.renderer.sharedMaterial.mainTexture = wheels[useWheel];
		wheelB = GameObject.FindWithTag("CarWheelF");
		wheelB.renderer.sharedMaterial.mainTexture = wheels[useWheel];
	}

	void Update () {

	}

} 
