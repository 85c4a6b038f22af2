/*
 * Recycles two flower objects along z so flowers stay ahead of the camera tagged
 * CameraPerspective, checking every fifth frame. The other flower is placed four sizeFlower
 * lengths past the current one and becomes current.
 */
using UnityEngine;
using System.Collections;

public class Dusk_Flower : MonoBehaviour {
	
	public flower currentFlower;
	public flower[] flowers;
	
	public GameObject sizeFlower;
	
	public ArrayList flowerArr = new ArrayList();
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<flowers.Length;i++){
			flowerArr.Add(flowers[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.frameCount%5!=0){
			return;
		}
		
		GameObject camera = GameObject.FindWithTag("CameraPerspective");
		// Example: current flower at z=100, sizeFlower 10 deep, camera at z=110 gives
		// 100+15-110=5, which is under 20, so the other flower moves to z=140.
		float zDiff = currentFlower.transform.position.z+sizeFlower.renderer.bounds.size.z*3/2 - camera.transform.position.z;
		if(zDiff<20){
			int newFlowerNum;
			if(((flower)flowerArr[0])==currentFlower){
				newFlowerNum = 1;
			}else{
				newFlowerNum = 0;
			}
			flower newFlower = (flower)flowerArr[newFlowerNum];
			Vector3 t = new Vector3(currentFlower.transform.position.x,currentFlower.transform.position.y,
				sizeFlower.renderer.bounds.size.z*4 + currentFlower.transform.position.z);
			newFlower.transform.position = t;
			currentFlower = newFlower;
		}
	}
}
