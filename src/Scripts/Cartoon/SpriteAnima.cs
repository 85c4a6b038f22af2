/*
 * Holds the per-sprite start point prePS, target position, delay and duration that CartoonDirector
 * reads. SpriteShow, sent when a tween starts, enables the renderer and jumps to prePS. SpriteHide
 * returns the sprite to the local position recorded in Start.
 */
using UnityEngine;

public class SpriteAnima : MonoBehaviour 
{
	
	public Vector3 prePS;
	public Vector3 position;
	public float delayTime;
	private Vector3 stay;
	public float time;
	// Use this for initialization
	void Start () {
		if(Camera.main.aspect > 1.6f)
		{
			CartoonBtn cb = GetComponent<CartoonBtn>();
			if(cb)
			{
				prePS = cb.matchPS;
				position = cb.matchPS;
			}
		}
		stay = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SpriteShow()
	{
		renderer.enabled = true;
		transform.localPosition = prePS;
	}
	
	public void SpriteHide()
	{
		transform.localPosition = stay;
	}
}
