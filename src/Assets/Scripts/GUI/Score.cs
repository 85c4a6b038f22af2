/*
 * Draws the run score as screen text. Start builds a centered red text instance offset from the
 * screen center by percentX and percentY, and Update copies the number from the Score-tagged
 * Numbers component every frame.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	public float percentX;
	public float percentY;
	
	private UITextInstance scoreText;
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log(Time.time+" width: "+Screen.width+"  height: "+Screen.height);
		
		UIText scoreFont = new UIText("prototype", "prototype.png");

		scoreFont.alignMode = UITextAlignMode.Center;

		float heigth = Screen.height;
		float width = Screen.width;
		float posY = (heigth / 2.0f) + (heigth / 2.0f) * percentY;
		// Both offsets scale by half the screen height, so the x offset uses height too; e.g. at
		// 1024x768 with percentX 0.5, posX = 512 + 192 = 704.
		float posX = (width/2.0f)+(heigth/2.0f)*percentX;
		scoreText = scoreFont.addTextInstance("0", posX, posY, 0.7f, 5, Color.red, UITextAlignMode.Center, UITextVerticalAlignMode.Center);
	}
	
	// Update is called once per frame
	void Update ()
	{
		GameObject gameLogic = GameObject.FindWithTag("Score");
		Numbers score = gameLogic.GetComponent<Numbers>();
		scoreText.text = score.number.ToString();
	}
}
