/*
 * Lays out reward icons: each type index picks one fixed object from gifts, sets its count and
 * marker, and moves it to a slot, with one gift at z 0 and two at z +3 and -3.
 */
using UnityEngine;

public class GiftSelector : MonoBehaviour {

	public GameObject[] gifts;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetGiftsShow(int giftcount, int[] giftype, int[] giftnum){
		/*
		 * viewpoint(1.528072,0.6438501,0)±3
		*/
		switch(giftcount)
		{
		case 1:
			RewardGift gift1 = SelectGiftType(giftype[0],giftnum[0]);
			gift1.transform.localPosition = new Vector3(1.528072f,0.6438501f,0);
			break;
		case 2:
			RewardGift gift2_1 = SelectGiftType(giftype[0],giftnum[0]);
			RewardGift gift2_2 = SelectGiftType(giftype[1],giftnum[1]);
			gift2_1.transform.localPosition = new Vector3(1.528072f,0.6438501f,3);
			gift2_2.transform.localPosition = new Vector3(1.528072f,0.6438501f,-3);
			break;
		// Any count other than 1 or 2 also places only the first two entries, so both arrays need
		// at least two.
		default:
			RewardGift gift3_1 = SelectGiftType(giftype[0],giftnum[0]);
			RewardGift gift3_2 = SelectGiftType(giftype[1],giftnum[1]);
			gift3_1.transform.localPosition = new Vector3(1.528072f,0.6438501f,3);
			gift3_2.transform.localPosition = new Vector3(1.528072f,0.6438501f,-3);
			break;
		}

	}

	private RewardGift SelectGiftType(int type, int num){
		// Type 0 gets a "+" and every other type an "X"; two entries of the same type share one
		// object, so the later position wins.
		RewardGift gift = gifts[type].GetComponent<RewardGift>();
		string marker = "+";
		if(type!=0){
			marker = "X";
		}
		gift.SetGiftCount(num,marker);
		return gift;
	}
}
