/*
 * Shop-screen version of the language switch, run once in Start with no per-frame work. A Chinese
 * system language activates Sina, Tencent and WeChat and deactivates Facebook and Twitter; any
 * other language activates only Facebook and Twitter. Each button is toggled through its renderer,
 * its BtnShareInShopShow component and its Collider together, which keeps the hidden buttons from
 * catching taps. Every one of the five fields must be set, and each must carry both components.
 */
using UnityEngine;

public class LanguageControllerInShopShow : MonoBehaviour {

	public GameObject BtnSina;
	public GameObject BtnTencent;
	public GameObject BtnFacebook;
	public GameObject BtnTwitter;
	public GameObject BtnWeChat;
	// Use this for initialization
	void Start () {
         
		// Any SystemLanguage value other than the one named "Chinese" falls through to the else
		// branch.
		if ( Application.systemLanguage.ToString().Equals( "Chinese" ) ){
			
			BtnSina.renderer.enabled = true;	
			BtnSina.GetComponent<BtnShareInShopShow>().enabled = true;
			BtnSina.GetComponent<Collider>().enabled = true;
			
			BtnTencent.renderer.enabled = true;	
			BtnTencent.GetComponent<Collider>().enabled = true;
			BtnTencent.GetComponent<BtnShareInShopShow>().enabled = true;
			
			BtnWeChat.renderer.enabled = true;	
			BtnWeChat.GetComponent<BtnShareInShopShow>().enabled = true;
			BtnWeChat.GetComponent<Collider>().enabled = true;
						
			BtnFacebook.renderer.enabled = false;
			BtnFacebook.GetComponent<BtnShareInShopShow>().enabled = false;
			BtnFacebook.GetComponent<Collider>().enabled = false;
			
			BtnTwitter.renderer.enabled = false;	
			BtnTwitter.GetComponent<BtnShareInShopShow>().enabled = false;
		    BtnTwitter.GetComponent<Collider>().enabled = false;
		
		    
		} else 
		{
			BtnFacebook.renderer.enabled = true;	
			BtnFacebook.GetComponent<BtnShareInShopShow>().enabled = true;
			BtnFacebook.GetComponent<Collider>().enabled = true;
			
			BtnTwitter.renderer.enabled = true;	
			BtnTwitter.GetComponent<BtnShareInShopShow>().enabled = true;
		    BtnTwitter.GetComponent<Collider>().enabled = true;
			
			BtnTencent.renderer.enabled = false;	
			BtnTencent.GetComponent<BtnShareInShopShow>().enabled = false;
			BtnTencent.GetComponent<Collider>().enabled = false;
			
			BtnSina.renderer.enabled = false;	
			BtnSina.GetComponent<BtnShareInShopShow>().enabled = false;
			BtnSina.GetComponent<Collider>().enabled = false;
			
			BtnWeChat.renderer.enabled = false;	
			BtnWeChat.GetComponent<BtnShareInShopShow>().enabled = false;
			BtnWeChat.GetComponent<Collider>().enabled = false;
			
		}

	}
}
