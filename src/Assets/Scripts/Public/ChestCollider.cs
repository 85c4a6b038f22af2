/*
 * Turns a chest into an on-screen reward. When an object on one of the listed layers touches it,
 * the chest is pinned to the main camera at the ChestPS anchor, awards score and counts the
 * pickup. Update then plays its opening frames and, partway through, rolls once for an item card,
 * which ShowCard spawns under the camera. The chest destroys itself after its last frame.
 */
using UnityEngine;

public class ChestCollider : MonoBehaviour 
{
	
	public GameObject[] ItemCards;
	public Transform ItemCardPS;
	public float framesPerSecond = 12.0f;
	public Texture[] frames;
	int index;
	float dTime;
	bool chestOpen = false;
	/// <summary>
	/// Per-card weights, indexed like ItemCards; Update adds them up in order and picks the first
	/// card whose running total reaches a random roll.
	/// </summary>
	float[] showCardRule;
	public GameObject renderObj;

	void Start () 
	{
		showCardRule = new float[13] 
		{0.16666666666666666666666666666667f,0.056666666666666666666666666666667f,
			0.053333333333333333333333333333333f,0.036666666666666666666666666666667f,
			0.02f,0.1f,
			0.16666666666666666666666666666667f,0.066666666666666666666666666666667f,
			0.066666666666666666666666666666667f,0.05f,
			0.1f,0.083333333333333333333333333333333f,
			0.033333333333333333333333333333333f}	;//chance
	}
	
	void Update () 
	{
		if (chestOpen)
		{
			dTime += Time.deltaTime;
			// Accumulates time and advances one frame per 1/framesPerSecond seconds, keeping the
			// remainder so the rate holds when a frame runs long.
			if (dTime >= 1.0f / framesPerSecond) 
			{
				dTime -= 1.0f/ framesPerSecond;
				
				renderObj.renderer.material.mainTexture = frames[index];
				
				// Each frame is shown before index moves, so the roll at index 5 happens right
				// after frames[4] is displayed; after the last frame the chest is removed.
				if(++index >= frames.Length)
				{
					Destroy(this.gameObject);
				}
				else if (index == 5)
				{
					float randomNum = Random.value;
					float tempChance = 0;
					// Example: a roll of 0.2 passes the first weight (0.1667) but is met by the
					// running total after the second (0.2234), so card 1 is shown. If float
					// rounding leaves the total below the roll, no card appears.
					for (int i = 0; i < showCardRule.Length; i++)
					{
						tempChance += showCardRule[i];
						if (tempChance >= randomNum)
						{
							this.ShowCard(i);
							break;
						}
					}
				}
			}
		}
	}

	public void ShowCard(int num)
	{
		GameObject itemCard = Instantiate(ItemCards[num]) as GameObject;
		itemCard.transform.parent = Camera.mainCamera.transform;
		itemCard.transform.position = ItemCardPS.position;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 23
		    ||other.gameObject.layer == 8
		    ||other.gameObject.layer == 18
		    ||other.gameObject.layer == 17
		    ||other.gameObject.layer == 26)
		{
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
			gameObject.collider.enabled = false;
			transform.parent = Camera.mainCamera.transform;
			Vector3 tempPosition = GameObject.FindWithTag("ChestPS").transform.localPosition;
			transform.rotation = Quaternion.Euler(0,0,0);
			transform.localScale = Vector3.one * 2.5f;
			transform.localPosition = tempPosition;
			chestOpen = true;

			//play music
			GameObject GO_Audio = GameObject.FindWithTag("Audio");
			Audio tempAudio = GO_Audio.GetComponent<Audio>();
			tempAudio.PlayOneShot((int)sound_type.box_open);

			GameObject GO_Score = GameObject.FindWithTag("Score");
			Numbers tempScore = GO_Score.GetComponent<Numbers>();
			// Integer division: dis 7500 gives level 2, so 1000 + (int)(400) = 1400 is queued to
			// addNumber.
			int level = TempValue.dis / 3000;
			tempScore.addNumber += 1000 + (int)((1000 * level)*0.2);;
			if (tempScore.number > 99999999)
			{
				tempScore.number = 99999999;
			}
			tempScore.setNumber();
			// Lifetime chest count kept in PlayerPrefs, starting from 0 on the first pickup.
			PlayerPrefs.SetInt("getChestTimes",PlayerPrefs.GetInt("getChestTimes",0) + 1);
		}
	}

}
