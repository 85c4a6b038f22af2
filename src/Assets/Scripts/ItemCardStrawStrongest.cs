/*
 * While working, switches the player's StrawController into its strongest mode. Each frame it
 * removes one "partOfMouse" object, if present, and sends Msg_HookMouse. EndWorking switches the
 * mode off again.
 */
using UnityEngine;

public class ItemCardStrawStrongest : ItemCardStateBase {

    private StrawController strawControl;
    private int nowStraw;

	// Use this for initialization
	void Start () {
        BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
        BaseUpdate();
	}

    public override void StartWorking()
    {
        Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        audio.PlayOneShot((int)sound_type.prop_power);

        GameObject player = GameObject.FindWithTag("Player");
        // Requires an object tagged "Player" with a StrawController among its children.
        strawControl = player.GetComponentInChildren<StrawController>();
        strawControl.setStrawStrongest(true);
    }

    public override void UpdateWorking()
    {
        GameObject tempSGP = GameObject.FindWithTag("partOfMouse");
        // FindWithTag returns a single object, so at most one is removed and one message sent per
        // frame.
        if (tempSGP)
        {
            Destroy(tempSGP);
            MessageDispatcher.Instance().DispatchMessage(0, (int)TypeID.TYPE_MOUSE, (int)MouseID.MouseID_HOOKMOUSE, MessageType.Msg_HookMouse, null);
        }
        
    }

    public override void EndWorking()
    {
        GameObject player = GameObject.FindWithTag("Player");
        strawControl = player.GetComponentInChildren<StrawController>();
        strawControl.setStrawStrongest(false);
    }
}
