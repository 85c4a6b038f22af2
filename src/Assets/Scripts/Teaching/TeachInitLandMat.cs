using UnityEngine;

public class TeachInitLandMat : MonoBehaviour {

    public Material[] dusklands;
	// Use this for initialization
	void Start () {

        // dusklands needs at least two entries. A missing resource leaves the texture null.
        dusklands[0].mainTexture = Resources.Load("LandsImages/Dusk_Change") as Texture2D;
        dusklands[1].mainTexture = Resources.Load("LandsImages/Dusk_FloatSpeed") as Texture2D;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
