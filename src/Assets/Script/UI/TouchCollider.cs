/*
 * Each frame, places this touch-blocking object and its background mask according to whether a
 * goods dialogue is open or the limit view is active. A dialogue counts as open whenever its z is
 * not -270, its parked depth. The limit view counts as active when its enterTime is not -1. While
 * any of these holds, the object sits at local z 5; otherwise it sits at z -10 with the mask
 * hidden.
 */
using UnityEngine;

public class TouchCollider : MonoBehaviour {
	public GameObject bgmask;
	public GameObject LimitView;
	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3 (0, 0, -10);
		
		if(bgmask)	bgmask.renderer.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		GameObject temp = GameObject.FindWithTag("GoodsDialogue");
		GameObject showGoodsDialogue = GameObject.FindWithTag("ShowGoodsDialogue");//shows the present goods info view
		LimitTagView limiView = LimitView.GetComponent<LimitTagView>();
		if ((temp && temp.transform.position.z != -270) || (limiView && limiView.enterTime != -1) || (showGoodsDialogue && showGoodsDialogue.transform.position.z != -270)) {
			transform.localPosition = new Vector3 (0, 0, 5);
			if(bgmask)
			{	
				// The mask is shown only for the two dialogues. An active limit view alone moves
				// the object but leaves the mask as it was.
				if((temp && temp.transform.position.z != -270) || (showGoodsDialogue && showGoodsDialogue.transform.position.z != -270))
				{
					bgmask.renderer.enabled = true;
				}else if(limiView.enterTime != -1)
				{
				}
			}
			
		} else {
			transform.localPosition = new Vector3 (0, 0, -10);
			if(bgmask) bgmask.renderer.enabled = false;
		}
		
	}
}
