/*
 * Counts down from 60 on this object's text mesh once per second, using a coroutine. At zero it
 * waits one more second, stops itself, moves the grandparent panel off-screen and clears the saved
 * pushed-good selection in TempValue. StopTimer lets other code end the countdown early.
 */
using UnityEngine;
using System.Collections;

public class TimerInGoodPush : MonoBehaviour {

	private tk2dTextMesh timer_text;
	// Use this for initialization
	void Start () {
		timer_text=this.GetComponent<tk2dTextMesh>();
		timer_text.text="60";
		timer_text.Commit();
		StartCoroutine("TimerUpdate");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator TimerUpdate()
	{
		int Temp=60;
		// The loop shows 61 values, from 60 down to 0, one second apart.
		while(Temp>=0){
			TextTimeSet(Temp);
			if(Temp==0)
			{
				yield return new WaitForSeconds(1);
				StopTimer();
				//关掉GUI
				this.transform.parent.transform.parent.transform.localPosition=new Vector3(7,-20,0);
				TempValue.isComeBackGameOverScene=false;
				TempValue.pushGoodsType=1024;
				TempValue.pushGoodsNum=0;
			}
			
			yield return new WaitForSeconds(1);
			Temp-=1;
		}
	}
	
	void TextTimeSet(int temp)
	{
		timer_text.text=temp.ToString();
		timer_text.Commit();
	}
	public void StopTimer()
	{
		StopCoroutine("TimerUpdate");
	}
}
