/*
 * Fills bonus fields from three saved selections. CurrentCar sets fly time, corn, score and the
 * car feature; CurrentCharacter sets speed and speed growth; CurrentWheels sets shock count. Start
 * calls RestartCarData once, and calling it again reloads all three after a selection changes.
 * Other scripts find this component by the PropertyAppend tag and read append_feature, as Chassis
 * does for shelterpuddle and Headlight for lightningrod.
 */
using UnityEngine;

public class PropertyAppend : MonoBehaviour {
	public float append_speed;
	public float append_speedgrowth;
	public float append_flytime;
	public float append_getcron;
	public float append_getscore;
	public float append_shockcount;
	public CarFeatures append_feature;
	// Use this for initialization
	void Start () {
		RestartCarData ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void RestartCarData()//从属性加成表里读取数据
	{
		// Each lookup defaults to id 0 when its key is unset, and id 0 and unknown ids get the
		// same values, 1 for every number.
		int namecar = PlayerPrefs.GetInt ("CurrentCar", 0);
		AppendMatchCar (namecar);

		int namedr = PlayerPrefs.GetInt ("CurrentCharacter", 0);
		AppendMatchDriver (namedr);

		int namewh = PlayerPrefs.GetInt ("CurrentWheels", 0);
		AppendMatchWheels (namewh);
	}

	private void AppendMatchCar(int name)
	{
		// Car ids 3, 4, 7 and 10 carry a special feature, and id 8 is the only one with a score
		// value other than 1. Fly time and corn values rise together across ids; id 7 has the
		// largest of both, 1.50 and 1.25.
		switch (name)
		{
		case 1:
			append_flytime=1.23f;
			append_getcron=1.07f;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		case 2:
			append_flytime=1.2f;
			append_getcron=1.05f;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		case 3:
			append_flytime=1.38f;
			append_getcron=1.17f;
			append_getscore=1;
			append_feature=CarFeatures.feature_shelterpuddle;
			break;
		case 4:
			append_flytime=1.35f;
			append_getcron=1.15f;
			append_getscore=1;
			append_feature=CarFeatures.feature_sheltergrass;
			break;
		case 5:
			append_flytime=1.29f;
			append_getcron=1.11f;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		case 6:
			append_flytime=1.32f;
			append_getcron=1.13f;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		case 7:
			append_flytime=1.50f;
			append_getcron=1.25f;
			append_getscore=1;
			append_feature=CarFeatures.feature_lightningrod;
			break;
		case 8:
			append_flytime=1.42f;
			append_getcron=1.19f;
			append_getscore=1.1f;
			append_feature=CarFeatures.feature_normal;
			break;
		case 9:
			append_flytime=1.26f;
			append_getcron=1.09f;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		case 10:
			append_flytime=1.46f;
			append_getcron=1.22f;
			append_getscore=1;
			append_feature=CarFeatures.feature_eatmouse;
			break;
		case 0:
			append_flytime=1;
			append_getcron=1;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		default:
			append_flytime=1f;
			append_getcron=1;
			append_getscore=1;
			append_feature=CarFeatures.feature_normal;
			break;
		}
	}

	private void AppendMatchDriver(int name)
	{
		// Speed and speed growth rise together across driver ids, from 1.05 and 1.25 at id 1 up to
		// 1.09 and 1.45 at id 3.
		switch (name)
		{
		case 1:
			append_speed=1.05f;
			append_speedgrowth=1.25f;
			break;
		case 2:
			append_speed=1.06f;
			append_speedgrowth=1.30f;
			break;
		case 3:
			append_speed=1.09f;
			append_speedgrowth=1.45f;
			break;
		case 4:
			append_speed=1.07f;
			append_speedgrowth=1.35f;
			break;
		case 5:
			append_speed=1.08f;
			append_speedgrowth=1.40f;
			break;
		case 0:
			append_speed=1f;
			append_speedgrowth=1f;
			break;
		default:
			append_speed=1f;
			append_speedgrowth=1f;
			break;
		}
	}

	private void AppendMatchWheels(int name)
	{
		// Wheel id 3 has the highest shock count, 2.40, and id 2 the lowest above the default,
		// 1.20.
		switch (name)
		{
		case 1:
			append_shockcount=1.80f;
			break;
		case 2:
			append_shockcount=1.20f;
			break;
		case 3:
			append_shockcount=2.40f;
			break;
		case 4:
			append_shockcount=1.50f;
			break;
		case 5:
			append_shockcount=2.10f;
			break;
		case 0:
			append_shockcount=1f;
			break;
		default:
			append_shockcount=1f;
			break;
		}
	}

}
