/*
 * Leapfrogs two grass objects along z ahead of the camera tagged CameraPerspective, testing every
 * fifth frame. The trigger is the current grass plus one and a half sizeGrass lengths being under
 * 60 units ahead of the camera.
 */
using UnityEngine;
using System.Collections;

public class Dusk_Grass : MonoBehaviour {
	
	public grass currentGrass;
	public grass[] grasses;
	
	public GameObject sizeGrass;
	
	public ArrayList grassArr = new ArrayList();
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<grasses.Length;i++){
			grassArr.Add(grasses[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.frameCount%5!=0){
			return;
		}
		
		GameObject camera = GameObject.FindWithTag("CameraPerspective");
		float zDiff = currentGrass.transform.position.z+sizeGrass.renderer.bounds.size.z*3/2 - camera.transform.position.z;
		if(zDiff<60){
			int newGrassNum;
			if(((grass)grassArr[0])==currentGrass){
				newGrassNum = 1;
			}else{
				newGrassNum = 0;
			}
			grass newGrass = (grass)grassArr[newGrassNum];
			Vector3 t = new Vector3(currentGrass.transform.position.x,currentGrass.transform.position.y,
				sizeGrass.renderer.bounds.size.z*2 + currentGrass.transform.position.z - 0.1f);
			newGrass.transform.position = t;
			currentGrass = newGrass;
		}
	}
}
