/*
 * An in-game share button. Pressing it plays the button sound. Releasing it reads the number on
 * the Score object and passes it to iOSShareLink.ShareInGame with a code chosen by shareTag.
 */
using UnityEngine;

public class BtnShareInGame : BtnNormalBase {

	public int	shareTag;
	
	// Use this for initialization
	void Start () {
		
		base.BaseStart();
	}
	
	// Update is called once per frame
	void Update () {
		
		base.BaseUpdate();
	}
	
	public override void PushFunction()
	{
		Audio BGMAudio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		BGMAudio.PlayOneShot(Sound.BTN);
	}
	
	public override void ReleaseFunction()
	{
		GameObject scoreObj = GameObject.FindWithTag("Score");
		Numbers score = scoreObj.GetComponent<Numbers>();
		
		int shareScore = score.number;
		
		// shareTag 0 gives code 1, 1 gives 2, and 3 to 5 pass themselves. Any other value,
		// including 2, sends nothing, and the second argument is always 2.
		if (shareTag == 0)
		{
			iOSShareLink.ShareInGame(1,2,shareScore);
		}
		else if (shareTag == 1)
		{
			iOSShareLink.ShareInGame(2,2,shareScore);
		}
		
		if (shareTag == 3)
		{
			iOSShareLink.ShareInGame(3,2,shareScore);
		}
		else if (shareTag == 4)
		{
			iOSShareLink.ShareInGame(4,2,shareScore);
		}
		else if (shareTag == 5)
		{
			iOSShareLink.ShareInGame(5,2,shareScore);
		}
	}
}
