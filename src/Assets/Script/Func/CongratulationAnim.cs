/*
 * Plays the frames array once as the material's main texture at framesPerSecond, starting from
 * Start when playAutomatically is set. At set frame indices it plays congratulation sounds through
 * the Audio component on the object tagged Audio. At the end it pauses, calls PlayEnd, and
 * destroys or hides itself as its flags say.
 */
using UnityEngine;

public class CongratulationAnim : MonoBehaviour
{
	public Texture [] frames ;
	public bool hideAferPlay = true ;
	public bool playAutomatically = true ;
	public bool destroyAferPlay = false ;
	private int index = 0 ;
	private float dTime = 0 ;
	public float framesPerSecond = 10 ;
	private bool pause = true;
	
	public void Start()
	{
		if( playAutomatically )
			play() ;

	}
	public void Update()
	{
		if( pause == true )
			return ;
		
		dTime += Time.deltaTime ;
		
		if( dTime > 1.0f/framesPerSecond )
		{
			// Subtracting one period keeps the leftover time, so frames stay on the
			// framesPerSecond schedule.
			dTime = dTime - 1.0f/framesPerSecond ;

			// Sounds are checked before the index advances, so they fire on the tick that leaves
			// frame 4, 6, 8 or 10. If the array's last index is below one of these, that sound is
			// never played.
			if(index==4){
				Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				a.PlayOneShot((int)sound_type.tutorial_congratulations_01);
			}
			if(index==6||index==8||index==10){
				Audio a = GameObject.FindWithTag("Audio").GetComponent<Audio>();
				a.PlayOneShot((int)sound_type.tutorial_congratulations_03);
			}

			if(index+1 >= frames.Length)
			{
				pause = true ;
				PlayEnd() ;

				if( destroyAferPlay == true )
				{
					DestroyObject(this.gameObject) ; 
				}
				
				if( hideAferPlay == true )
					this.renderer.enabled = false ;
			}
			else
				this.renderer.material.mainTexture = frames [++index] ;
		}
	}
	/// <summary>
	/// Resets to frame 0 and unpauses; it can also be called again to replay.
	/// </summary>
	public void play()
	{
		this.renderer.enabled = true ;
		dTime = 0 ;
		this.renderer.material.mainTexture = frames[0] ;
		index = 0 ;
		pause = false;
	}
	/// <summary>
	/// An empty hook that subclasses override to act when the last frame is reached.
	/// </summary>
	public virtual void PlayEnd()
	{
	}
}
