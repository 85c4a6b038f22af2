/*
 * Reacts to trigger contacts by layer. On STATIC, it frees the STATIC rigidbodies that share the
 * hit object's parent. On TRAP, it uses up one stored headlight unless the lightning-rod feature
 * is active. On APPEND, it disables every collider under the hit object's parent.
 */
using UnityEngine;

public class Body : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == (int)EPhysicsLayer.STATIC ) {
			GameObject loaclObj = other.gameObject;
			if(loaclObj.transform.parent != null){
				Transform localTt = loaclObj.transform.parent;
				int childCount = localTt.childCount;
					
				for(int i = 0; i < childCount; i++){
					GameObject localObj_1 = localTt.GetChild(i).gameObject;
					if(localObj_1.rigidbody == null || localObj_1.layer != (int)EPhysicsLayer.STATIC)
					  continue;
					// X position and Y/Z rotation stay frozen, so the sibling can move in Y and Z
					// and turn about X. WakeUp makes a sleeping body respond to the new
					// constraints.
					localObj_1.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
					localObj_1.rigidbody.WakeUp();
				}
			}
		}
		
		else if(other.gameObject.layer ==(int)EPhysicsLayer.TRAP) {
			if(GameObject.FindWithTag("PropertyAppend")){
				PropertyAppend property0 = GameObject.FindWithTag("PropertyAppend").GetComponent<PropertyAppend>();
				if(property0.append_feature == CarFeatures.feature_lightningrod)
				  return;
			}
			
			int tempNum = PlayerPrefs.GetInt("props_HeadLight",0);
			int HeadlightNum = PlayerPrefs.GetInt("HeadlightNum",0);
			if(HeadlightNum > 0){
				// Decrements the stored count. The HeadLightDis object is removed only when both
				// HeadlightNum and props_HeadLight, which was read before the decrement, are zero
				// or less.
				PlayerPrefs.SetInt("HeadlightNum",PlayerPrefs.GetInt("HeadlightNum",1) - 1);
			    HeadlightNum = PlayerPrefs.GetInt("HeadlightNum",0);
				if( HeadlightNum <= 0 && tempNum <= 0){
					
					GameObject curLightObj = GameObject.FindWithTag("HeadLightDis");
					
					if(curLightObj)
					   Destroy(curLightObj);
				}
			}
		}else if(other.gameObject.layer == (int)EPhysicsLayer.APPEND){
			GameObject append = other.gameObject.transform.parent.gameObject;
			int childCount = append.transform.childCount;
					
			for(int i = 0; i < childCount; i++){
				GameObject localObj_1 = append.transform.GetChild(i).gameObject;
				if(localObj_1.collider != null){
					localObj_1.collider.enabled = false;
				}
			}
		}
	} 
}
