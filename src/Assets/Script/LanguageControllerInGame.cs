/*
 * Shows one set of social share buttons on the game screen and hides the other, choosing once in
 * Start from the device language. When Application.systemLanguage prints as Chinese, Sina, Tencent
 * and WeChat are turned on and Facebook and Twitter are turned off; any other language does the
 * reverse. Each button is switched through three parts at once: its renderer, its BtnShareInGame
 * component and its Collider. A hidden button therefore neither draws nor receives touches. Every
 * field must be assigned and carry both components, or Start throws part way through.
 */
using UnityEngine;

public class LanguageControllerInGame : MonoBehaviour {

	public GameObject BtnSina;
	public GameObject BtnTencent;
	public GameObject BtnFacebook;
	public GameObject BtnTwitter;
	public GameObject BtnWeChat;
	// Use this for initialization
	void Start () {
         
		// The enum name must be exactly "Chinese"; every other SystemLanguage value takes the else
		// branch. The language is read only here, so a later change is not picked up.
		if ( Application.systemLanguage.ToString().Equals( "Chinese" ) ){
			
			BtnSina.renderer.enabled = true;	
			BtnSina.GetComponent<BtnShareInGame>().enabled = true;
			BtnSina.GetComponent<Collider>().enabled = true;
			
			BtnTencent.renderer.enabled = true;	
			BtnTencent.GetComponent<Collider>().enabled = true;
			BtnTencent.GetComponent<BtnShareInGame>().enabled = true;
			
			BtnWeChat.renderer.enabled = true;	
			BtnWeChat.GetComponent<BtnShareInGame>().enabled = true;
			BtnWeChat.GetComponent<Collider>().enabled = true;
						
			BtnFacebook.renderer.enabled = false;
			BtnFacebook.GetComponent<BtnShareInGame>().enabled = false;
			BtnFacebook.GetComponent<Collider>().enabled = false;
			
			BtnTwitter.renderer.enabled = false;	
			BtnTwitter.GetComponent<BtnShareInGame>().enabled = false;
		    BtnTwitter.GetComponent<Collider>().enabled = false;
		
		    
		} else 
		{
			BtnFacebook.renderer.enabled = true;	
			BtnFacebook.GetComponent<BtnShareInGame>().enabled = true;
			BtnFacebook.GetComponent<Collider>().enabled = true;
			
			BtnTwitter.renderer.enabled = true;	
			BtnTwitter.GetComponent<BtnShareInGame>().enabled = true;
		    BtnTwitter.GetComponent<Collider>().enabled = true;
			
			BtnTencent.renderer.enabled = false;	
			BtnTencent.GetComponent<BtnShareInGame>().enabled = false;
			BtnTencent.GetComponent<Collider>().enabled = false;
			
			BtnSina.renderer.enabled = false;	
			BtnSina.GetComponent<BtnShareInGame>().enabled = false;
			BtnSina.GetComponent<Collider>().enabled = false;
			
			BtnWeChat.renderer.enabled = false;	
			BtnWeChat.GetComponent<BtnShareInGame>().enabled = false;
			BtnWeChat.GetComponent<Collider>().enabled = false;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	  
	}
}
