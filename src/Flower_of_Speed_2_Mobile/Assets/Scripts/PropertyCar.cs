using UnityEngine;

/// <summary>
/// Three multipliers exposed to the Inspector. This class never assigns them itself.
/// </summary>
public class PropertyCar : MonoBehaviour {

	public float multiplier_flyTime;
	public float multiplier_getCorn;
	public float multiplier_Score;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MultiplierFunc()
	{
	}
}
