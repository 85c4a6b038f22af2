/*
 * Component offering Show_FadeIn and Hide; calling either changes nothing.
 */
using UnityEngine;

public class SpriteBehavior : MonoBehaviour {
	
	public void Show_FadeIn(GameObject target,float delay,float time)
	{
		
	}

	public void Hide()
	{
		
	}
}
