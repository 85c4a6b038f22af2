using UnityEngine;

public class ItemCardAddotherChance : ItemCardImmediateBase {
	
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
        // Stores one more revive item. A missing key counts as 0, so the first use saves 1.
        PlayerPrefs.SetInt("props_TimlyRevive", PlayerPrefs.GetInt("props_TimlyRevive", 0) + 1);
    }
}
