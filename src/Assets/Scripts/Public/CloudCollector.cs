/*
 * Fills a cloud in steps. Each HaveOneSmoke call adds one smoke and lowers the collector from
 * startPositionY toward endPositionY. Once MyValues.smokesPerOneCloud smokes are reached, it plays
 * a frame animation and, at its end, spawns a Cloud that flies to the button. The partial count is
 * mirrored in TempValue.notFinishedItemCount so newScene can restore it. Update watches the
 * parent's local y; while that is below -10, the collector is hidden and full clouds are dropped
 * instead of spawned.
 */
using UnityEngine;

//思路
//在Corn顶上的云朵动作为发射，分为装填与发射两部分
//使用同节奏动画与帧动画


public class CloudCollector : MonoBehaviour 
{
	public GameObject cloud;
	public float startPositionY;
	public float endPositionY;
	int smokeCount = 0;
	float disYPerSmoke;
	//***********************
	// Frame By Frame
	public Texture[] frames;
	public float framesPerSecond = 12.0f;
	int index;
	float dTime;
	//***********************
	int cloudState = 0;
	//0 normal
	//4 TurnDown
	Vector3 temPostion;
	bool isUsing = true;
	// This is for the old version in switchlevel
	float lastPositionY;

	void Start () 
	{
		tag = "CloudCollector";
		temPostion = transform.position;
		temPostion.y = startPositionY;
		transform.position = temPostion;
		// Height drop per smoke. Example: start 10, end 4 and 3 smokes per cloud give 2, so two
		// smokes place the collector at y 6.
		disYPerSmoke = (startPositionY - endPositionY) / MyValues.smokesPerOneCloud;
		
		// Starting index at the end keeps the frame animation idle until ResetAnim sets cloudState
		// to 4.
		index = frames.Length;
		lastPositionY = transform.parent.localPosition.y;
	}
		
	void Update () 
	{
		// Edge detection on the parent crossing y -10: lastPositionY changes only when a crossing
		// is seen, so each branch runs once per crossing.
		if (lastPositionY < -10)
		{
			if (transform.parent.localPosition.y > -10)
			{
				newScene();
				isUsing = true;
				renderer.enabled = true;
				lastPositionY = transform.parent.localPosition.y;
			}
		}
		if (lastPositionY > -10)
		{
			if (transform.parent.localPosition.y < -10)
			{
				isUsing = false;
				renderer.enabled = false;
				lastPositionY = transform.parent.localPosition.y;
			}
		}
		if (cloudState == 4)
		{	
			turnDownFrame();
		}
	}
	void turnDownFrame()
	{
		dTime += Time.deltaTime;
		
		if (dTime >= 1.0f/ framesPerSecond) 
		{
			dTime -= 1.0f/ framesPerSecond;
			// index is incremented before use, so frames[0] is shown only when the animation ends,
			// as the resting frame.
			if(++index >= frames.Length)
			{
				cloudState = 0;
				renderer.material.mainTexture = frames[0];
				if (smokeCount >= MyValues.smokesPerOneCloud)
				{
					// While hidden, a completed cloud is not spawned: one cloud's worth is
					// subtracted and the remainder is kept.
					if (!isUsing)
					{
						if (smokeCount >= MyValues.smokesPerOneCloud)
						{
							smokeCount -=MyValues.smokesPerOneCloud;
							if (smokeCount >= MyValues.smokesPerOneCloud)
							{
								smokeCount = MyValues.smokesPerOneCloud - 1;
							}
							TempValue.notFinishedItemCount = smokeCount;
						}
						return;
					}
					GameObject smokeCloud = Instantiate(cloud) as GameObject;
					Cloud tempCloud = smokeCloud.GetComponent<Cloud>();
					tempCloud.transform.parent = transform.root;
					tempCloud.transform.localPosition = transform.localPosition;
					tempCloud.Move();
					
					//公用方法 读条变化
					smokeCount -= MyValues.smokesPerOneCloud;
					if (smokeCount >= MyValues.smokesPerOneCloud)
					{
						smokeCount = MyValues.smokesPerOneCloud - 1;
					}
					TempValue.notFinishedItemCount = smokeCount;
					temPostion = transform.position;
					temPostion.y = startPositionY - smokeCount*disYPerSmoke;
					transform.position = temPostion;
				}
			}
			else
			{
				renderer.material.mainTexture = frames[index];
			}
		}
	}
	
	void ResetAnim()
	{
		// Restarts the animation, showing frames[1] on its first step; turnDownFrame runs while
		// cloudState is 4.
		dTime = 0.0f;
		index = 0;
		cloudState = 4;
	}
	public void HaveOneSmoke()
	{

		if (GameObject.FindWithTag("Audio"))
		{
			GameObject GO_Audio = GameObject.FindWithTag("Audio");
			Audio tempAudio = GO_Audio.GetComponent<Audio>();
			tempAudio.PlayOneShot((int)sound_type.cloud_fill);
		}


		smokeCount ++;
		TempValue.notFinishedItemCount = smokeCount;
		if (!isUsing)
		{
			if (smokeCount >= MyValues.smokesPerOneCloud)
			{
				smokeCount -= MyValues.smokesPerOneCloud;
				if (smokeCount >= MyValues.smokesPerOneCloud)
				{
					smokeCount = MyValues.smokesPerOneCloud - 1;
				}
				TempValue.notFinishedItemCount = smokeCount;
			}
			return;
		}
		// A full cloud restarts the animation even if it is already playing. Otherwise the
		// animation starts only when idle (cloudState 0), so quick smokes do not restart it.
		if (smokeCount >= MyValues.smokesPerOneCloud)
		{
			
			ResetAnim();
		}
		
		temPostion = transform.position;
		temPostion.y = startPositionY - smokeCount*disYPerSmoke;
		transform.position = temPostion;
		
		if (cloudState == 0)
		{
			ResetAnim();
		}
	}
	
	public void newScene()
	{
		// Restores the count carried over in TempValue and recomputes the height from it.
		smokeCount = TempValue.notFinishedItemCount;
		temPostion = transform.position;
		temPostion.y = startPositionY - smokeCount*disYPerSmoke;
		transform.position = temPostion;
	}
}
