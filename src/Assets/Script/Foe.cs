/*
 * Holds a foe's frame sets, frame rates and speed. foeState moves from 0 to 1 once the foe is
 * under 8 z-units from the camera.
 */
using UnityEngine;

public class Foe : BaseGameEntity {
	
	public Texture[] frames;
	public Texture[] hitFrames;
	
	int foeState;
	int index = 0;
	public float framesPerSecond = 10f;
	public float hitFramesPerSecond = 10f;
	public float foeSpeed = -6;
	
	public void foeInitialization()
	{
		transform.parent = null;//有时object的parent会是游戏开始的时候的别的物体（鸭子关卡开始会碰到景物板块trigger）
		// rd is a multiple of 5. A Random.value of 0.37 gives 7 * 5 = 35, so both frame rates rise
		// by 0.35.
		int rd = (int)((Random.value) * 20) / 1 * 5;
		framesPerSecond += rd / 100f;
		hitFramesPerSecond += rd / 100f;
	}
	
	
	public void foeUpdate() {
		switch(foeState) {
		case 0:
			float dis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
			if(dis < 8)
				foeState = 1;
			break;
		}
	}
}
