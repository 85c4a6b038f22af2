/*
 * Swaps the theme textures of the first two shared materials. Each Load method assigns two
 * textures from Resources, and Unload clears every material's texture before releasing unused
 * assets, so a theme switch calls Unload and then one Load.
 */
using UnityEngine;

public class LandImageController : MonoBehaviour {

		public Material[] dusklands;
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
	
		}

		public void LoadDuskLandsImages(){
				// Resources.Load returns null for a missing path and the as cast gives null for a
				// non-texture, leaving the material untextured; dusklands needs at least two
				// entries.
				dusklands [0].mainTexture = Resources.Load ("LandsImages/Dusk_Change") as Texture2D;
				dusklands [1].mainTexture = Resources.Load ("LandsImages/Dusk_FloatSpeed") as Texture2D;
		}

		public void LoadNightLandsImages(){
				dusklands [0].mainTexture = Resources.Load ("LandsImages/Night_FloatLand") as Texture2D;
				dusklands [1].mainTexture = Resources.Load ("LandsImages/Night_FloatSpeed") as Texture2D;
		}

		public void LoadGroundLandsImages(){
	
				dusklands [0].mainTexture = Resources.Load ("LandsImages/Ground_FloatLand") as Texture2D;
				dusklands [1].mainTexture = Resources.Load ("LandsImages/Ground_FloatSpeed") as Texture2D;
	
		}

		public void LoadRainLandsImages(){

				dusklands [0].mainTexture = Resources.Load ("LandsImages/Rain_FloatLand") as Texture2D;
				dusklands [1].mainTexture = Resources.Load ("LandsImages/Rain_FloatSpeed") as Texture2D;

		}

		public void UnloadLandsImages(){
		
				for (int i=0; i<dusklands.Length; i++) {
						dusklands [i].mainTexture = null;
				}
				Resources.UnloadUnusedAssets ();
				System.GC.Collect ();
		}




}
