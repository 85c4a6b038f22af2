/*
 * When the straw's trigger meets an object on the STATIC layer, it constrains and wakes that
 * object's STATIC siblings that have a rigidbody. It then makes the hit object kinematic and calls
 * Track on its Corn component.
 */
using UnityEngine;

public class Straw : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
		
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == (int)EPhysicsLayer.STATIC) {
			GameObject objCollLand = other.gameObject;
			if (objCollLand.transform.parent != null) {
				Transform objParent = objCollLand.transform.parent;
				
				int childCount = objParent.childCount;
				for (int i = 0; i < childCount; i++) {
					GameObject objChildCollLand = objParent.GetChild (i).gameObject;
					if (objChildCollLand.rigidbody == null || objChildCollLand.layer != (int)EPhysicsLayer.STATIC)
						continue;
					objChildCollLand.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
					objChildCollLand.rigidbody.WakeUp();
				}
			}
			
			// This runs after the sibling loop, so the hit object ends kinematic even though the
			// loop woke it; the hit object must have a rigidbody and a Corn component.
			objCollLand.rigidbody.isKinematic=true;
			
			Corn cornScript=objCollLand.GetComponent<Corn>();
			cornScript.Track();
			
		} else if(other.gameObject.layer == 16)
		{
		}
	}
}
