/*
 * Leapfrogs the first two trees along z by a fixed spacing taken from their starting gap, and
 * swaps background textures by level. Every fifth frame, once the camera passes the current tree,
 * the other tree is moved one spacing beyond it. withCam re-measures that spacing, stacks both
 * trees at local z 0 and snaps this object to the camera's z. ChangeLevelBg loads the matching
 * background and side textures from Resources onto both sets of children.
 */
using UnityEngine;
using System.Collections;

public class Dusk_Tree : MonoBehaviour {
	
	public tree currenttree;
	public tree[] trees;
	
	public string bg_dusk;
	public string other_dusk;
	
	public string bg_night;
	public string other_night;
	
	public string bg_rain;
	public string other_rain;
	
	public string bg_under;
	public string other_under;
	
	public GameObject child_bg1;
	public GameObject[] child_other1;
	
	public GameObject child_bg2;
	public GameObject[] child_other2;
	
	private float distance;
	public ArrayList treeArr = new ArrayList();
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<trees.Length;i++){
			treeArr.Add(trees[i]);
		}
		// In the teaching level the spacing is not measured here, so it stays 0 unless withCam
		// sets it.
		if(Application.loadedLevelName=="teaching") return;
		//set the distance between trees
		Vector3 tPos1 = trees[0].transform.position;
		Vector3 tPos2 = trees[1].transform.position;
		// Spacing is the absolute z gap, so trees at z=40 and z=10 give 30 whichever comes first.
		distance = tPos2.z-tPos1.z;
		distance = System.Math.Abs(distance);
	}	
	// Update is called once per frame
	void Update () {
		
		if(Time.frameCount%5!=0){
			return;
		}
		
		// Adding 60 and testing under 60 reduces to: the current tree's z is behind the camera's
		// z.
		float zDiff = 60 + currenttree.transform.position.z - Camera.main.transform.position.z;
		if(zDiff<60){
			int newTreeNum;
			if(((tree)treeArr[0])==currenttree){
				newTreeNum = 1;
			}else{
				newTreeNum = 0;
			}
			tree newTree = (tree)treeArr[newTreeNum];
			Vector3 t = new Vector3(currenttree.transform.position.x,currenttree.transform.position.y,
				distance + currenttree.transform.position.z);
			newTree.transform.position = t;
			currenttree = newTree;
		}
	}
	
	/// <summary>
	/// The spacing must be measured before the local z values are zeroed, since afterwards both
	/// trees share one z and the gap would read 0.
	/// </summary>
	public void withCam(){
		Vector3 tPos1 = trees[0].transform.position;
		Vector3 tPos2 = trees[1].transform.position;
		distance = tPos2.z-tPos1.z;
		distance = System.Math.Abs(distance);
		
		Vector3 p = trees[0].transform.localPosition;
		p.z =0f;
		trees[0].transform.localPosition = p;
		trees[1].transform.localPosition = p;
		
		p = transform.position;
		p.z =  Camera.mainCamera.transform.position.z;
		transform.position = p;
	}
	
	/// <summary>
	/// Level 2 maps to the under textures and 3 to rain; any other value changes nothing.
	/// </summary>
	public void ChangeLevelBg(int level){
		switch(level){
		case 0:
			addTexture(bg_dusk, other_dusk);
			break;
		case 1:
			addTexture(bg_night, other_night);
			break;
		case 2:
			addTexture(bg_under, other_under);
			break;
		case 3:
			addTexture(bg_rain, other_rain);
			break;
		default:
			break;
		}
	}
	
	private void addTexture(string bg_big, string bg_other){
		//add texture
		child_bg1.renderer.material.mainTexture = Resources.Load(bg_big) as Texture2D;
		child_bg2.renderer.material.mainTexture = Resources.Load(bg_big) as Texture2D;
		
		// child_other2 is indexed with child_other1's length, so it must hold at least as many
		// entries.
		for(int i=0; i<=child_other1.Length-1; i++){
			child_other1[i].renderer.material.mainTexture = Resources.Load(bg_other) as Texture2D;
			child_other2[i].renderer.material.mainTexture = Resources.Load(bg_other) as Texture2D;
		}
	}
}
