/*
 * Land piece that leaves its parent on Start and, once marked by setPrefab, destroys itself when
 * more than 150 units behind the camera along z.
 */
using UnityEngine;

public class Land : MonoBehaviour {

		public bool isMidScene;
		public Transform startPosition, endPosition, originalPosition;

		private bool isPrefab = false;
		
		void Start () {
				transform.parent = null;
		}
		
		// Update is called once per frame
		void Update () {
				if (isPrefab) {
						// With no parent, localPosition is the world position.
						float dis = gameObject.transform.localPosition.z - Camera.main.transform.position.z;
						if (dis < -150) {
								Destroy (gameObject);
								isPrefab = false;
						}
				}
		}
		
		public void setPrefab ()
		{
				isPrefab = true;
		}
}
