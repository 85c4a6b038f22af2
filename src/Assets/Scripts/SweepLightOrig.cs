/*
 * Runs a single sweep of a shader's "_Progress" value from 0 up to 1 over sweepTime seconds each
 * time Sweep is called. LoadingLogo does this with a 1.5 s sweep time.
 */
using UnityEngine;

public class SweepLightOrig : MonoBehaviour {

    public float sweepTime = 0.6f;

    public SweepLightOrig()
    {
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void Sweep()
    {
        iTween.ValueTo(gameObject, iTween.Hash("easetype", "linear", "from", 0, "to", 1, "time", sweepTime, "onUpdate", "SetProgress"));
    }

    private void SetProgress(float progress)
    {
        renderer.material.SetFloat("_Progress", progress);
    }
}
