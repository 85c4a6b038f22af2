/*
 * Gift slot that snaps to a fixed local height and shows its text as a prefix followed by the
 * count. Start must run before SetGiftCount, because it finds the text mesh.
 */
using UnityEngine;

public class RewardGift : MonoBehaviour {
	public string gift_name;
	public int gift_num;
	tk2dTextMesh count_text;
	

	void Start () {
		
		count_text=GetComponentInChildren<tk2dTextMesh>();
		transform.localPosition=new Vector3(transform.localPosition.x,-1.898859f,transform.localPosition.z);
		gift_num=0;

	}
	

	void Update () {
	
	}
	public void SetGiftCount(int num,string log)
	{
		gift_num=num;
		count_text.text=log+gift_num.ToString();
		count_text.Commit();
	}

}
