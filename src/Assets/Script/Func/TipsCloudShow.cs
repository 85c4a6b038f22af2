using UnityEngine;

public class TipsCloudShow : MonoBehaviour {

	/// <summary>
	/// Index passed to TipsCloudAnmi.play; 7 hides the cloud.
	/// </summary>
	public int nNum;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		this.transform.gameObject.layer = 31;
		if(other.gameObject.layer.Equals(23))
		{
			GameObject obj=GameObject.FindWithTag("TipsCloudPS");
			if(!obj){
				return;
			}
			TipsCloudAnmi anmi=obj.GetComponent<TipsCloudAnmi>();
			if(anmi){
				// play runs before playAnmi so the new picture and text are set before the
				// fade-in.
				anmi.play(nNum);
				anmi.playAnmi();
			}
		}
	}
}
