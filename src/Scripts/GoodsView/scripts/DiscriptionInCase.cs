using UnityEngine;

public class DiscriptionInCase : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Does nothing when this object has no tk2dTextMesh. Commit applies the new text.
	/// </summary>
	public void TextSet(string discription)
	{
		tk2dTextMesh tempText = GetComponent<tk2dTextMesh>();
		if(tempText)
		{
			tempText.text = discription;
			tempText.Commit();
		}
	}
}
