/*
 * Cycles this object's material texture through sunshineFrames at ten frames per second, called
 * from Update every frame.
 */
using UnityEngine;

public class GroundPigLight : MonoBehaviour
{

    public  Texture[] sunshineFrames;
    int index;


    // Use this for initialization
    void Start()
    {

    }
	
    // Update is called once per frame
    void Update()
    {
        loopframe(sunshineFrames);
    }

    public void loopframe(Texture[] frames)
    {

        // The frame comes from global time, not a counter: Time.time 3.47 gives 34 % Length, so 34
        // % 8 = 2; an empty array makes the modulo throw.
        int curFrames = (int)(Time.time * 10f) % frames.Length;
        if (index != curFrames)
        {
            index = curFrames;
            renderer.material.mainTexture = frames[index];
        }

    }
}
