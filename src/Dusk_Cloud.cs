/*
 * Keeps cloud scenery running ahead of the main camera by leapfrogging two cloud objects along z.
 * Every fifth frame it checks the current cloud's far edge, and when that edge is under 80 units
 * ahead of the camera, the other cloud is moved one full bounds length further on and becomes
 * current.
 */
using UnityEngine;
using System.Collections;

public class Dusk_Cloud : MonoBehaviour {
	
	public cloud currentCloud;
	public cloud[] clouds;
	
	public ArrayList cloudArr = new ArrayList();
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<clouds.Length;i++){
			cloudArr.Add(clouds[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.frameCount%5!=0){
			return;
		}
		float currentCloudHalfSizeZ =  currentCloud.renderer.bounds.size.z/2;
		float zDiff = currentCloud.transform.position.z+currentCloudHalfSizeZ - Camera.main.transform.position.z;
		if(zDiff<80){
			int newCloudNum;
			// Only the first two entries are ever used: whichever of them is not current is the
			// one moved.
			if(((cloud)cloudArr[0])==currentCloud){
				newCloudNum = 1;
			}else{
				newCloudNum = 0;
			}
			cloud newCloud = (cloud)cloudArr[newCloudNum];
			Vector3 t = new Vector3(currentCloud.transform.position.x,currentCloud.transform.position.y,currentCloud.renderer.bounds.size.z + currentCloud.transform.position.z);
			newCloud.transform.position = t;
			currentCloud = newCloud;
		}
	}
}
