using UnityEngine;

public class AchievementViewKEY : MonoBehaviour {
    /// <summary>
    /// Recomputed every frame: -1 when axis 2 is above 0.5, 1 below -0.5, otherwise 0.
    /// </summary>
    public static int isMove = 0;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        isMove = 0;
        if (Input.GetAxis("Joy1 Axis 2") > 0.5)
        {
            isMove = -1;
        }
        if (Input.GetAxis("Joy1 Axis 2") < -0.5)
        {
            isMove = 1;
        }
	}
}
