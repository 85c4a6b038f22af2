/*
 * Records mouse-drag strokes as screen-pixel polylines and draws them with GL after the camera
 * renders. Each press starts a new list, held points are appended, and on release strokes with at
 * least two points are stored under consecutive index keys. OnPostRender draws the stored strokes
 * and the current list as line segments in orthographic space.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestGL : MonoBehaviour {
	
	public Material material;
	
	private int index = -1;
	private Dictionary<int,List<Vector3>> dicOfLine;
	private List<Vector3> tempList;
	
	// Use this for initialization
	void Start () {
		dicOfLine = new Dictionary<int, List<Vector3>>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			index++;
			tempList = new List<Vector3>();
		}
		
		if(Input.GetMouseButton(0)){
			tempList.Add(Input.mousePosition);
		}
		
		if(Input.GetMouseButtonUp(0)){
			// Short strokes are dropped and index rolled back, so stored keys stay 0 to Count-1,
			// which the drawing loop's dicOfLine[j] lookup depends on.
			if(tempList.Count<2)
				index--;
			else
				dicOfLine.Add(index,tempList);
		}
	}
	
	void OnPostRender(){
		if(!material){
			return;
		}
		material.SetPass(0);
		GL.LoadOrtho();
		GL.Begin(GL.LINES);
		int len = dicOfLine.Count;
		for(int j=0;j<len;j++){
			List<Vector3> testList = dicOfLine[j];
			int count = testList.Count;
			for(int i=0;i<count-1;i++){
				Vector3 v1 = testList[i];
				Vector3 v2 = testList[i+1];
				DrawLine2D(v1.x,v1.y,v2.x,v2.y);
			}
		}
		if(tempList!=null){
			int count = tempList.Count;
			for(int i=0;i<count-1;i++){
				Vector3 v1 = tempList[i];
				Vector3 v2 = tempList[i+1];
				DrawLine2D(v1.x,v1.y,v2.x,v2.y);
			}
		}
		GL.End();
	}
	
	private void DrawLine2D(float x1,float y1,float x2,float y2){
		// Pixels are normalised for LoadOrtho: x 480 on a 960-wide screen becomes 0.5.
		GL.Vertex(new Vector3(x1/Screen.width,y1/Screen.height,0));
		GL.Vertex(new Vector3(x2/Screen.width,y2/Screen.height,0));
	}
}
