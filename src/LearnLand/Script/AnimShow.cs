/*
 * Trigger point in the learning level. Contact from a layer-23 collider resets the dusk GUI's
 * position and sets the TempValue item counts to 50 and 0. Separately, for any collider, an object
 * named Position08 switches the tipALL tip sprite to "05". It then runs a three-step iTween slide:
 * in over 1 s, back after 2 s, and a snap to z -118 half a second later.
 */
using UnityEngine;

public class AnimShow : MonoBehaviour {
	public int animNum;

	private GameObject mobj;
	private string ltag;

	// Use this for initialization
	void Start () {
		// tipALL must exist before any trigger, because the tip code uses mobj directly.
		mobj = GameObject.Find("tipALL");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		gameObject.transform.gameObject.layer = 31;
		if (other.gameObject.layer.Equals(23)) {	
			GameObject dusk = GameObject.FindWithTag("DuskGUI");
			dusk.transform.localPosition = new Vector3(0, -45, 0);
			TempValue.notFinishedItemCount = 50;
			TempValue.blockItemCount = 0;
			dusk.transform.localPosition = Vector3.zero;
		}

		string a = name;
		ltag = null;
		if (a == "Position08") {
			ltag = "05";
		}

		if (ltag != null) {
			var mySprite = mobj.transform.Find("tip").GetComponent<tk2dSprite>();
			
			mySprite.Collection.name = "AddScript" ;
			
			var newSpriteId = mySprite.Collection.GetSpriteIdByName(ltag);
			// Only ids above 0 are applied, so a lookup that returns 0 or less keeps the current
			// sprite.
			if(newSpriteId>0){
				mySprite.SetSprite(newSpriteId);
			}
			iTween.MoveTo(mobj,iTween.Hash("x",-4 , "y",-98, "z",-100, "time",1));

			Invoke ("hide", 2);
		}
	}

	void hide(){
		iTween.MoveTo(mobj,iTween.Hash("x",-4 , "y",-98, "z",-82.5f, "time",0.5f));
		// resetPos is scheduled for the moment the 0.5 s move ends.
		Invoke("resetPos",0.5f);
		Debug.Log ("============");
	}

	void resetPos(){
		iTween.MoveTo(mobj,iTween.Hash("x",-4 , "y",-98, "z",-118, "time",0.0f));
		
	}
}
