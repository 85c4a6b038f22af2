using UnityEngine;

public class ItemCardHeadLight : ItemCardImmediateBase {
	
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
        // Adds one to the stored count. A missing key starts from 0.
        PlayerPrefs.SetInt("props_HeadLight", PlayerPrefs.GetInt("props_HeadLight", 0) + 1);
    }
}
