/*
 * Spawns creature sprites for the next land type at random intervals while no MidScene object
 * exists. Start picks the prefab, spawn points and extra delay. CreatSprites then instantiates a
 * copy at a random spawn point once the delay has passed.
 */
using UnityEngine;

public class SpritesController : MonoBehaviour {
	public GameObject[] sprites;
	public GameObject[] birdsPositions;
	public GameObject[] wizardPositions;
	public GameObject[] dragonflyPositions;
	public GameObject[] spiderPositions;
	public GameObject currSprite;
	public GameObject[] currSpritePositions;
	
	public float enterTime;
	private int tempDelter = 0;
	private int delay;
	
	// Use this for initialization
	void Start () {
		enterTime = Time.time;
		tempDelter = 0;
		// AddSpritesInLevel must run before delay is drawn, because it sets tempDelter. For land
		// 0, the first delay is 15 to 17 seconds.
		AddSpritesInLevel(TempValue.nextLandsType);
		delay = Random.Range(3,6) + tempDelter;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject currTrackMidSceneIns = GameObject.FindWithTag("MidScene");
		if(!currTrackMidSceneIns){
			CreatSprites();
		}
	}
	
	public void AddSpritesInLevel (int levelType){
		switch(levelType){
			case 0://birds
				currSprite = sprites[0];
				tempDelter = 12;
				currSpritePositions = birdsPositions;
				break;
			case 1://wizards
				currSprite = sprites[1];
				tempDelter = 9;
				currSpritePositions = wizardPositions;
				break;
			case 2://spiders
				currSprite = sprites[2];
				tempDelter = 6;
				currSpritePositions = spiderPositions;
				break;
			case 3://dragonflies
				currSprite = sprites[3];
				tempDelter = 6;
				currSpritePositions = dragonflyPositions;
				break;
		}
	}
	
	void CreatSprites () {
		if(Time.time - enterTime >= delay){
			enterTime = Time.time;
			delay = Random.Range(3,6) + tempDelter;
			GameObject bird = (GameObject)Instantiate(currSprite);
			// Integer Random.Range excludes its upper bound, so the index falls between 0 and
			// Length minus 1.
			int index = Mathf.RoundToInt(Random.Range(0,currSpritePositions.Length));
			bird.transform.position = currSpritePositions[index].transform.position;
		}
	}
}
