/*
 * Leapfrogs two mountain objects along z ahead of the main camera, testing every fifth frame. Once
 * the current mountain plus one and a half sizeMountain lengths is under 60 units ahead, the other
 * mountain is moved two sizeMountain lengths further on.
 */
using UnityEngine;
using System.Collections;

public class Dusk_Mountain : MonoBehaviour {
	
	public mountain currentMountain;
	public mountain[] mountains;
	
	public GameObject sizeMountain;
	
	public ArrayList mountainArr = new ArrayList();
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<mountains.Length;i++){
			mountainArr.Add(mountains[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.frameCount%5!=0){
			return;
		}
		// Example: mountain at z=0, sizeMountain 20 deep, camera at z=-20 gives 0+30+20=50, under
		// 60, so the other mountain moves to z=40.
		float zDiff = currentMountain.transform.position.z+sizeMountain.renderer.bounds.size.z*3/2 - Camera.main.transform.position.z;
		if(zDiff<60){
			int newMountainNum;
			if(((mountain)mountainArr[0])==currentMountain){
				newMountainNum = 1;
			}else{
				newMountainNum = 0;
			}
			mountain newMountain = (mountain)mountainArr[newMountainNum];
			Vector3 t = new Vector3(currentMountain.transform.position.x,currentMountain.transform.position.y,
				sizeMountain.renderer.bounds.size.z*2 + currentMountain.transform.position.z);
			newMountain.transform.position = t;
			currentMountain = newMountain;
		}
	}
}
