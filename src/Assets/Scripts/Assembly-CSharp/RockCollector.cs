/*
 * Collects smoke into a tally shown by height, sliding down from startPositionY toward
 * endPositionY. Smoke calls HaveOneSmoke, which updates the tally, the shared
 * TempValue.notFinishedItemCount and the position, and may start a turn-down animation. Update
 * plays that animation through turnDownFrame, whose end sends a Rock to its button once a full set
 * of smokesPerOneCloud is reached. The collector starts hidden and unused, and becomes active only
 * when its parent rises past local y -10.
 */
using UnityEngine;

public class RockCollector : MonoBehaviour {
	
	public GameObject rock;
	public float startPositionY;
	public float endPositionY;
	private int smokeCount;
	private float disYPerSmoke;
	public Texture[] frames;
	public float framesPerSecond = 12.0f;
	private int index;
	private float dTime;
	private int rockState;
	private Vector3 temPostion;
	private float lastPositionY;
	private bool isUsing;
	
	void Start () 
	{
		tag = "RockCollector";
		temPostion = transform.position;
		temPostion.y = startPositionY;
		transform.position = temPostion;
		// Height drops by disYPerSmoke per smoke. With start 10, end 5 and 5 per cloud, each smoke
		// takes 1, so two smokes sit at 8.
		disYPerSmoke = (startPositionY - endPositionY)/MyValues.smokesPerOneCloud;
		index = frames.Length;		
		lastPositionY = transform.parent.localPosition.y;
		renderer.enabled = false;
	}
	
	void Update () 
	{	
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
		// The texture changes only during the turn-down; there is no idle loop here.
		if(rockState == 4)
		{
			turnDownFrame();
		}
	}
	
	private void turnDownFrame(){
		dTime += Time.deltaTime;
		
		if(dTime>=(1.0f/framesPerSecond)){
			dTime -=(1.0f/framesPerSecond);			
			// One frame per 1/framesPerSecond, with the remainder carried. The step past the last
			// frame stops the animation and shows frames[0].
			if (++index >= frames.Length) {
				//stop anim
				rockState = 0;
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

					GameObject obj = (GameObject)Instantiate(rock);
					Rock clo = obj.GetComponent<Rock>();
					clo.transform.parent = transform.root;
					clo.transform.localPosition = transform.localPosition;
					clo.Move();
					//when cloud create,decrease some smokes
					smokeCount -= MyValues.smokesPerOneCloud;
					// Subtract one set and clamp below a full set, so one animation yields one
					// rock. With 5 per cloud, 12 becomes 7, then 4.
					if(smokeCount >= MyValues.smokesPerOneCloud){
						smokeCount = MyValues.smokesPerOneCloud - 1;
					}
					TempValue.notFinishedItemCount = smokeCount;
					temPostion = transform.position;
					temPostion.y = startPositionY - smokeCount * disYPerSmoke;
					transform.position = temPostion;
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
		rockState = 4;	
	}
	
	public void HaveOneSmoke(){
		GameObject Audio = GameObject.FindWithTag("Audio");
		Audio.GetComponent<Audio>().PlayOneShot((int)sound_type.stone_fill);//moonPopCollect
		smokeCount ++;
		TempValue.notFinishedItemCount = smokeCount;
		// While unused, a full set is dropped at once, with no animation or movement.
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
		temPostion = transform.position;
		temPostion.y = startPositionY - smokeCount * disYPerSmoke;
		transform.position = temPostion;
		// An idle collector restarts the animation on every smoke. A running one restarts only
		// when the count fills.
		if(rockState == 0){
			ResetAnim();
		}
		
	}
	
	public void newScene(){
		// The count is reloaded from the shared TempValue.notFinishedItemCount, which the other
		// collectors also write.
		smokeCount = TempValue.notFinishedItemCount;
		temPostion = transform.position;
		temPostion.y = startPositionY - smokeCount * disYPerSmoke;
		transform.position = temPostion;
	}
}
