/*
 * Runs once per visit to this scene: Start stops the single-track audio and frees unused assets,
 * then either loads a saved screenshot onto GGView (when a high score exists) or sets up
 * achievements for a new player and shows the onboarding achievement popup. Update then loads the
 * next scene. It goes to the shop when PlayGame_Num is above zero, and to the game when it is
 * zero, after another asset unload and a garbage collection.
 */
using UnityEngine;
using System.IO;

public class SwitchScene : MonoBehaviour {

    public GameObject prefabPushAchievementGUI;
    public GameObject GGView;

	// Use this for initialization
	void Start () {
          AudioSingle script =  GameObject.FindWithTag("SingleAudio").GetComponent<AudioSingle>();
          script.StopAudio();
          Resources.UnloadUnusedAssets();

            // A stored HighestScore above zero takes the screenshot branch; a missing key reads as
            // 0 and takes the new-player branch.
            if (PlayerPrefs.GetInt("HighestScore", 0) > 0)
            {
                GetTextureWritable();
            }
            else
            {

                //成就系统初始化
                GameObject achievementControllerObj = GameObject.FindWithTag("AchievementController");
                if (achievementControllerObj != null)
                {
                    GameObject pushAchievementObjInstantiate = Instantiate(prefabPushAchievementGUI) as GameObject;

                    AchievementController achievementController = achievementControllerObj.GetComponent<AchievementController>();
                    achievementController.StartNewGameInit();

                    //弹出引导成就
                    achievementController.PushAchievementOnboard(pushAchievementObjInstantiate);

                    pushAchievementObjInstantiate.transform.position = new Vector3(0, 0, 0);
                    // Local y -15 is the same offset TeachingBtnAcc.Hide uses to park its button.
                    GGView.transform.localPosition = new Vector3(0, -15, 0);
                }
            }
       
	}

	// Update is called once per frame
	void Update () {

        if (!Application.isLoadingLevel)
        {
            if (PlayerPrefs.GetInt("PlayGame_Num", 0) > 0)
            {
                Application.LoadLevel("shop");
            }
            else if (PlayerPrefs.GetInt("PlayGame_Num", 0) == 0)
            {
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                Application.LoadLevel("game");
            }
        }
	}

    /// <summary>
    /// Reads GGView.png from Resources/CaptrueScreen under the data path as raw bytes and decodes
    /// it into a new texture for GGView's material; LoadImage replaces the screen-sized dimensions
    /// given at construction with the image's own.
    /// </summary>
    private void GetTextureWritable()
    {
        string filename = Application.dataPath + "/Resources/CaptrueScreen/" + "GGView.png";
         FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
         byte[] buffer = new byte[fs.Length];
         fs.Read(buffer, 0, (int)fs.Length);
         fs.Close();
         Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
          texture.LoadImage(buffer);
          GGView.renderer.material.mainTexture = texture;
    }
}
