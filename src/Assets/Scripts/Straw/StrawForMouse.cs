using UnityEngine;

/// <summary> 
/// Straw for mouse same as startForFlower,but is the outercollider for 
/// head collider and bodyhead collider collide with straw
/// </summary>

public class StrawForMouse : MonoBehaviour {

    private GameObject propertyObj;
    void Start(){

        propertyObj = GameObject.FindWithTag("PropertyAppend");

    }
	void Update () {
		// While any object tagged partOfMouse exists, this collider is moved to layer 31 each
		// frame; nothing here moves it back.
		GameObject obj = GameObject.FindWithTag("partOfMouse");
		if (obj)
		{
			gameObject.layer=31;
		}
	
	}

    void OnTriggerEnter(Collider other)
    {
        GameObject otherObj = other.gameObject;

		// when adult car state and the straw collider with a mouse head collider
        if (otherObj.layer == 16 && this.tag.Equals("MouseCollider") ){

            // kill whole mouse 
            GameObject mouse = otherObj.gameObject.transform.parent.gameObject;
            // Every child with a collider goes to layer 31, so this mouse triggers nothing again.
            int count = mouse.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                GameObject t = mouse.transform.GetChild(i).gameObject;
                if (t.collider != null)
                {
                    t.layer = 31;
                }
            }
            if (propertyObj)
            {

                PropertyAppend pro = propertyObj.GetComponent<PropertyAppend>();

                // With the eat-mouse feature on land type 0, the mouse is still neutralized but no
                // hurt message is sent.
                if ((pro.append_feature == CarFeatures.feature_eatmouse) && TempValue.curLandsType == 0)
                {
                    return;
                }

            }
            
			//send message to character to say that a mouse hurt 
			
           MessageDispatcher.Instance().DispatchMessage(0.0f, 0, (int)MsgType.Character, (int)CharacterMessages.Msg_MouseHurt,null);
			
        }

    }
}
