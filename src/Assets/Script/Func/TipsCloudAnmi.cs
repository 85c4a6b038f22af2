/*
 * Shows a tip bubble. play(num) picks a picture frame and tk2d text from a fixed set. playAnmi
 * makes the renderers visible and fades in with iTween, and the fade's oncomplete calls
 * AnmiDisappear to fade out again. Start sets the frame-5 preset and fades to alpha 0 so the
 * bubble begins unseen. play(7) calls playEnd instead of setting a preset.
 */
using UnityEngine;

public class TipsCloudAnmi : MonoBehaviour {
	public tk2dTextMesh textrue;
	public GameObject picture;
	public Texture [] frames ;

	// Use this for initialization
	void Start () {
		// frames needs at least six entries, since Start uses index 5.
		picture.renderer.material.mainTexture = frames[5];
		textrue.text = "^6Two jump! ^7Come on!";
		// Commit applies the new text to the tk2d mesh; each preset below does the same.
		textrue.Commit();
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",0,"time",0.1,"easetype","easeincubic"));
	}
	
	// Update is called once per frame
	void Update () {
	}

	public  void play(int num)
	{
		// Case 6 reuses frame 2 with different text, and any number outside 0–7 falls back to
		// frame 0 with an error text.
		switch (num) {
		case 0:
			picture.renderer.material.mainTexture = frames[0];
			textrue.text = "^6Double jump!";
			textrue.Commit();
			break;
		case 1:
			picture.renderer.material.mainTexture = frames[1];
			textrue.text = "Hey! ^6Stay away!";
			textrue.Commit();
			break;
		case 2:
			picture.renderer.material.mainTexture = frames[2];
			textrue.text = "^6Watch out!";
			textrue.Commit();
			break;
		case 3:
			picture.renderer.material.mainTexture = frames[3];
			textrue.text = "Be careful! ^6Jump!";
			textrue.Commit();
			break;
		case 4:
			picture.renderer.material.mainTexture = frames[4];
			textrue.text = "^6Jump!\n^7Keep off me!";
			textrue.Commit();
			break;
		case 5:
			picture.renderer.material.mainTexture = frames[5];
			textrue.text = "^6Jump! ^7Keep off me!";
			textrue.Commit();
			break;
		case 6:
			picture.renderer.material.mainTexture = frames[2];
			textrue.text = "^6Keep away!";
			textrue.Commit();
			break;

		case 7:
			playEnd();
			break;
		default:
			picture.renderer.material.mainTexture = frames[0];
			textrue.text = "error type!";
			textrue.Commit();
			break;
		}
	}

	public void playAnmi()
	{
		this.renderer.enabled = true ;
		picture.renderer.enabled = true ;
		textrue.gameObject.renderer.enabled = true;
		// iTween calls AnmiDisappear by name on this object, so that method must keep its name.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1,"time",0.6,"delay",0.1,"oncomplete","AnmiDisappear"));
	}

	void AnmiDisappear()
	{
		// The fade-out waits 0.4 s and then runs for 1 s.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",0,"time",1,"delay",0.4,"easetype","easeincubic"));
	}

	void playEnd()
	{
		// The renderers are hidden before alpha goes back to 1, so restoring the alpha is not
		// seen.
		this.renderer.enabled = false ;
		picture.renderer.enabled = false ;
		textrue.gameObject.renderer.enabled = false;
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1,"time",0.1));
	}
}
