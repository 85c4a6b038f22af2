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
}
