/*
 * Picks the starting land at random and saves it as FirstLand: one of four when both AllThrough
 * and ThirdThrough are 1, one of three when only ThirdThrough is 1, otherwise land 0.
 */
using UnityEngine;

public class StartInit : MonoBehaviour {
	// Use this for initialization
	void Start () {
		int land = 0;
		int allThrough = PlayerPrefs.GetInt("AllThrough",0);
		int thirdThrough = PlayerPrefs.GetInt("ThirdThrough",0);
		if(allThrough==1 && thirdThrough==1){
			// Random.value can be exactly 1, giving g=4, which falls through to land 3.
			float g = Random.value * 4;
			if(g>=0 && g<1){
				land = 0;
			}else if(g>=1 && g<2){
				land = 1;
			}else if(g>=2 && g<3){
				land = 2;
			}else
				land = 3;
			
		}else if(allThrough!=1 && thirdThrough==1){
			float g = Random.value * 3;
			if(g>=0 && g<1){
				land = 0;
			}else if(g>=1 && g<2){
				land = 1;
			}else
				land = 2;
		}
		PlayerPrefs.SetInt("FirstLand",land);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
