/*
 * Tweens a shader's "_Progress" value from 1 to 0 over sweepTime seconds. It runs once 5 s after
 * Start, and after LoopSweep every 2.5 s starting at 0.5 s.
 */
using UnityEngine;

public class LogoSweepLight : MonoBehaviour {

    public float sweepTime = 1.2f;

    public LogoSweepLight()
    {
    }

    // Use this for initialization
    void Start()
    {
        Invoke("Sweep", 5);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoopSweep()
    {
        // Sweep is found by name, so renaming it breaks this call and the Invoke in Start.
        InvokeRepeating("Sweep", 0.5F, 2.5F);
    }

    private void Sweep()
    {
        iTween.ValueTo(gameObject, iTween.Hash("easetype", "linear", "from", 1, "to", 0, "time", sweepTime, "onUpdate", "SetProgress"));
    }

    private void SetProgress(float progress)
    {
        renderer.material.SetFloat("_Progress", progress);
    }
}
