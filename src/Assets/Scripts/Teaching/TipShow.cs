/*
 * Tutorial trigger that slides a tip panel into view. Start finds the tipALL object and snaps it
 * to z -118. On any entry the trigger moves to layer 31, and a layer-23 collider spawns the hand
 * prefab unless willOver is set. The trigger's own name picks a sprite name from 01 to 09. Unless
 * TempValue.isTeachMouse is set, that sprite is shown on the tip child and the panel moves to z
 * -100 over 1 s. Invoked hide and resetPos then slide it to -82.5 and snap it back to -118.
 */
using UnityEngine;

public class TipShow : MonoBehaviour
{
    private GameObject mobj;
    public GameObject tipHand;

    public GameObject mTip;

    void Start()
    {
        mobj = GameObject.Find("tipALL");
        iTween.MoveTo(mobj, iTween.Hash("x", -4f, "y", -98f, "z", -118f, "time", 0.01f));

    }

    // Update is called once per frame
    void Update()
    {
		

    }
//教学提示
    void OnTriggerEnter(Collider other)
    {
        transform.gameObject.layer = 31;
        if (other.gameObject.layer.Equals(23)&&!TempValue.willOver)
        {
			Instantiate(tipHand);
			
			
        }
        string lTip = null;
        switch (name)
        {
            case "Position02":
                Debug.Log("shuang ji");
                lTip = "01";
                break;
            case "Position05":
                Debug.Log("shi tou");
                lTip = "02";
                break;
            case "Position06":
                Debug.Log("tai yang hua");
				lTip = "03";
                break;
            case "Position07":
                Debug.Log("yi ji xuan ya");
                lTip = "04";

                break;
            case "Position08":
                Debug.Log("di yi ci shou ji");
                lTip ="05";

                break;
            case "PositionMouse":
                Debug.Log("lao shu");
                lTip = "06";
                break;
            case "Position11":
                Debug.Log("lan jie ");
                lTip = "07";
                break;
            case "Position13":
                Debug.Log("tai yang hua ");
                lTip = "08";
                break;
            case "Position15":
                Debug.Log("jia su ");
                AboutKey.isTeachVFly = true;
                lTip = "09";
                break;
        }
        // Names missing from the switch leave lTip null, so nothing is shown. Position15 sets
        // AboutKey.isTeachVFly before this check, whatever collider entered.
        if (!TempValue.isTeachMouse && lTip!=null)
        { 
            Debug.Log("================1==="+lTip);

            tk2dSprite tk = mobj.transform.Find("tip").GetComponent<tk2dSprite>();
            tk.Collection.name = "AddScript";
            int spid = tk.Collection.GetSpriteIdByName(lTip, -1);
            Debug.Log("================2===" + spid);
            tk.SetSprite(spid);
            iTween.MoveTo(mobj, iTween.Hash("x", -4f, "y", -98f, "z", -100f, "time", 1f));
            Invoke("hide", 2);

        }
       
    }
    void hide()
    {
        iTween.MoveTo(mobj, iTween.Hash("x", -4f, "y", -98f, "z", -82.5f, "time", 0.5f));
        Invoke("resetPos", 0.5f);
        Debug.Log("============");
    }
    void resetPos()
    {
        iTween.MoveTo(mobj, iTween.Hash("x", -4f, "y", -98f, "z", -118f, "time", 0f));
    }
}
