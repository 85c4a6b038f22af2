/*
 * Collects smoke puffs into a tally shown by the collector's shrinking scale. Smoke calls
 * HaveOneSmoke, which updates the tally, the shared TempValue.notFinishedItemCount and the scale,
 * and may start a turn-down animation. Update plays that animation through turnDownFrame. Once a
 * full set of smokesPerOneCloud is reached, the animation's end releases a Rain cloud toward its
 * button. While the parent sits below local y -10, the collector is hidden and full sets are
 * discarded instead.
 */
using UnityEngine;

public class RainCollector : MonoBehaviour {
	
	public GameObject rain;
	public Vector3 startScale;
	public Vector3 endScale;
	private int smokeCount;
	private Vector3 scalePerSmoke;
	public Texture[] framesNormal;
	public Texture[] frames;
	private int index;
	private int normalIndex;
	private float dTime;
	private int cloudState;
	private Vector3 temPostion;
	private float lastPositionY;
	private bool isUsing = true;
	
	void Start () 
	{
		tag = "RainCollector";
		transform.localScale = startScale;
		// Scale drops by scalePerSmoke per smoke. With start 1, end 0.5 and 5 smokes per cloud,
		// each smoke takes 0.1, so three smokes leave 0.7, and counts past a full set go beyond
		// endScale.
		scalePerSmoke = (startScale - endScale)/MyValues.smokesPerOneCloud;
		index = frames.Length;	
		lastPositionY = transform.parent.localPosition.y;
	}
	
	void Update () 
	{	
		// Only a crossing of parent local y -10 updates lastPositionY. Rising above shows the
		// collector and reapplies its scale; sinking below hides it and marks it unused.
		if(lastPositionY<-10){
			if(transform.parent.localPosition.y>-10){
				newScene();
				isUsing = true;
				renderer.enabled = true;
				lastPositionY = transform.parent.localPosition.y;
			}
		}
		if(lastPositionY>-10){
			if(transform.parent.localPosition.y<-10){
				isUsing = false;
				renderer.enabled = false;
				lastPositionY = transform.parent.localPosition.y;
			}
		}
		
		if(cloudState == 4)
		{
			turnDownFrame();
		}
		else 
		{
			// Outside the turn-down, framesNormal loops at framesPerSecond keyed to Time.time.
			int index1 = (int)(Time.time * framesPerSecond) % framesNormal.Length;
			if(normalIndex != index1){
				normalIndex = index1;
				renderer.material.mainTexture = framesNormal[normalIndex];
			}
		}
	}
	
	public float framesPerSecond=12.0f;
	private void turnDownFrame(){
		dTime += Time.deltaTime;

		// One frame per 1/framesPerSecond, with the remainder carried. N frames at 12 fps last
		// N/12 s.
		if(dTime>=(1.0f/framesPerSecond)){
			dTime -=(1.0f/framesPerSecond);			
			if (++index >= frames.Length) {
				//stop anim
				cloudState = 0;
				renderer.material.mainTexture = frames[0];
				if(smokeCount >= MyValues.smokesPerOneCloud){
					if(!isUsing){
						//when cloud create,decrease some smokes
						if(smokeCount >= MyValues.smokesPerOneCloud){
							smokeCount -= MyValues.smokesPerOneCloud;
							if(smokeCount >= MyValues.smokesPerOneCloud){
								smokeCount = MyValues.smokesPerOneCloud - 1;
							}
							TempValue.notFinishedItemCount = smokeCount;
						}
						return;
					}
					
					// With a full count and the collector in use, a Rain cloud spawns at this spot
					// under the scene root and flies off through Move.
					GameObject obj = (GameObject)Instantiate(rain);
					Rain cloud = obj.GetComponent<Rain>();
					cloud.transform.parent = transform.root;
					cloud.transform.localPosition = transform.localPosition;
					cloud.Move();
					
					
					//when cloud create,decrease some smokes
					smokeCount -= MyValues.smokesPerOneCloud;
					// The count loses one cloud's worth and is clamped below a full set, so one
					// animation yields one cloud. With 5 per cloud, 11 becomes 6, then 4.
					if(smokeCount >= MyValues.smokesPerOneCloud){
						smokeCount = MyValues.smokesPerOneCloud - 1;
					}
					TempValue.notFinishedItemCount = smokeCount;
					
					transform.localScale = startScale - smokeCount * scalePerSmoke;
				}
				return;		
			}
			renderer.material.mainTexture = frames [index];
		}
	}
	
	private void ResetAnim()
	{
		dTime = 0;
		index = 0;
		cloudState = 4;	
	}
	
	public void HaveOneSmoke(){
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().PlayOneShot((int)sound_type.wind_fill);//rainPopCollect
		smokeCount ++;
		TempValue.notFinishedItemCount = smokeCount;
		// While unused, a full set is dropped at once, with no animation or scale change.
		if(!isUsing){
			//when cloud create,decrease some smokes
			if(smokeCount >= MyValues.smokesPerOneCloud){
				smokeCount -= MyValues.smokesPerOneCloud;
				if(smokeCount >= MyValues.smokesPerOneCloud){
					smokeCount = MyValues.smokesPerOneCloud - 1;
				}
				TempValue.notFinishedItemCount = smokeCount;
			}
			return;
		}
		if(smokeCount >= MyValues.smokesPerOneCloud){
			ResetAnim();
		}
		transform.localScale = startScale - smokeCount * scalePerSmoke;
		// An idle collector restarts the animation on any smoke. A running one restarts only when
		// the count fills.
		if(cloudState == 0){
			ResetAnim();
		}
		
	}
	
	public void newScene(){
		// Reapplies scale from this collector's own count.
		transform.localScale = startScale - smokeCount * scalePerSmoke;
	}
}
