/*
 * Holds process-wide static state shared by the game's scripts. AboutKey keeps key-navigation
 * flags and button codes, MyValues keeps tuning numbers and the button tag list, SoundValue holds
 * the audio switches, and TempValue holds the state of the current run. MyMethods strips the
 * listed button tags from scene objects. Every field is static and mutable, so values survive
 * scene loads and change only where other code assigns them.
 */
using UnityEngine;
using System.Collections;

public class AboutKey{
    // keyboard code
    public static bool isCanPauseV = false;
    public static bool isPauseV = false;
    public static bool isCanFlyCar = false;
    public static bool isCountDown = false;
    public static bool isReviveV = false;
    public static bool isGameV = false;
    public static bool isBackV = false;
    public static int toolCode = 0;

    public static int homeVMusicCode = 0;
    public static bool isMenuV = false;
    public static bool isAchievementV = true;
    public static bool isSetOpen = false;
    public static int homeBtnCode = 3;
    public static int thingsBtnCode = 40;
    /// <summary>
    /// Starts equal to thingsBtnCode, 40.
    /// </summary>
    public static int thingsBtnOrgValue = 40;
    public static int thingsBtnConut = 8;

    public static int pauseBtnCode = 0;
    public static bool isGameOverV = false;
    public static int gameOverBtnCode = 0;
    public static bool isTeachVFly = false;

    public static bool isShopV = false;
    public static bool isBuyPackageV = false;
    public static bool isBuyEquipV = false;
    public static bool isMoreGoldV = false;
    // -------------
    public static int rightBtnCode = 1;

    // -------------
    // 0 is ready,-1 isnot
    public static int isCurrentBtn = -1;

    public static int scrollVOffsetZ = -120;

}

public class MyValues {
    /// <summary>
    /// An untyped ArrayList, so entries come back as object and need a cast.
    /// </summary>
    public static ArrayList carRenderers = new ArrayList();
    /// <summary>
    /// Fifteen tags. cleanTags walks this list, and FindGameObjectsWithTag throws for a tag the
    /// project does not define, so every entry here must exist in the tag settings.
    /// </summary>
    public static string[] btnTags = new string[]{"BtnPlay", "BtnAboutUs", "BtnMenu", "BtnJump", "BtnCloud", "BtnSun", "BtnRestart", 
        "BtnMenuOver", "BtnPause", "BtnMoon", "BtnRock", "BtnLeaderboard", "BtnRain", "BtnChance_No", "BtnChance_Yes"};

    public static Vector3 hidePosition = new Vector3(1000, 0, -1000);

    // speed
    public static float addSpeedX = 0;
    public static float topSpeedX = 11;
    public static float topSpeedY = 20;
    public static float speedChangeRate = 11;
    public static float flySpeedX = 60;

    // time
    public static float accTime = 15;
    public static float accOverTime = 5;
    public static float accReduceTime = 2;
    public static float accReduceSmooth = 1.4f;

    // angle
    public static int angleDragBig = 100000;
    public static int angleDragSmall = 30;

    // torque
    public static float wheelTorque = -50;
    public static float jumpSpeed = 21;

    // cliff distance
    public static float smallCliff = 5;

    // creat lands distance
    public static float landRefreshDis = 20;

    // things distance
    public static float setThingsDis = 7;

    // things wide
    public static float setTingsWide = 3;

    // strawns
    public static int curStraw = 0;

    // car stop time
    public static float carPauseTime = 1.5f;

    // maxmum moves from maxSmokes one cloud
    public static int smokesPerOneCloud = 90;

    // change midScene from distance
    public static int changeSceneDis = 3000;

    // flyCar jump height
    public static float flyCarAcceleration = 50;

    // sunflower speed
    public static float sunFlowerSpeed = -2.25f;

    public static float foeActiveDis = 14;
    public static float foeDestroyDis = -20;

    // sound and CharacterAnima state
    public static int jump = (int)sound_type.vehicle_jump;
    /// <summary>
    /// Like jump above, these enum members are stored as plain int so they can be passed to methods
    /// taking an int, such as Audio.PlayOneShot.
    /// </summary>
    public static int flyStart = (int)sound_type.vehicle_dash;
    public static int animationStateChange = (int)skeleton_animation.SJKNIGHT.FLY;
}
public class SoundValue {
    public static bool musicOn = false;
    public static bool soundOn = false;
}
public class TempValue {
    public static bool isTeachMouse = false;

    //------------

    // will update, show chest when start a scene & map time > showMapTime
    public static float showChestDis = 0;
    public static bool showChest = false;
    //------------

    public static bool isPausing = false;
    public static int dis = 0;

    /// <summary>
    /// Written by Linker.UserAuthenticated from the text message it receives.
    /// </summary>
    public static bool userAuthenticated = false;

    public static int nextLandsType = 0;
    public static int curLandsType = 0;
    
    public static bool inMidScene = false;
    // in over scene to control player
    public static bool inStartFly = false;
    public static bool gameover = false; // active gameover scene
    public static bool showOverBoard = false; // show data
    public static float willOverTime = -1; // set in MidScene as init

    /// <summary>
    /// Read each frame by ItemCardStateBase.UpdateWorking, which destroys the card while this is
    /// true.
    /// </summary>
    public static bool willOver = false;
    /// <summary>
    /// Set by NoCardAddCornProtected while its protection runs and cleared by its EndWorking.
    /// </summary>
    public static bool isProtected = false;
    public static bool endChange = false;

    public static int ReviveCount = 1;

    public static int blockItemCount = 0;
    public static int notFinishedItemCount = 0;

    public static bool fillSpeedUp = false;
    public static float noHarmTime = 0;
    public static bool noHarm = false;

    public static bool bossCovered = false;
    public static int carShockNum = 0;

    // if staticShopView then item has no hitting-on function
    // if shop is static(no moving like lands)
    public static bool staticShopView = false;

    // if items are moving then player can not buy things
    public static bool viewIsMoving = false;

    /// <summary>
    /// Stays null until assigned, since string fields default to null.
    /// </summary>
    public static string good_name;

    //----------------------------------------------
    // add for gamecenter submit

    // corn * score
    public static int score_gameover;
    /// <summary>
    /// These int fields default to 0 until other code fills them.
    /// </summary>
    public static int corn_gameover;
    public static int dis_gameover;
    public static int score_add_gameover;

    /// <summary>
    /// Both default to 1.0f, unlike the int game-over fields beside them, which default to 0.
    /// </summary>
    public static float score_property_gameover = 1.0f;
    public static float corn_property_gameover = 1.0f;

    // statify
    public static bool gameover_to_shop = false;

    //----------------------------------------------
    // Discovery it first
    public static bool timlyRevive = false;
    public static bool flyed = false;
    public static bool blocked = false;
    public static bool hitInGround = false;
    /// <summary>
    /// Per-run counters that start at 0; this class never resets them.
    /// </summary>
    public static int blockSunTimes = 0;
    public static int flyUsed = 0;
    public static int sunflowerJumped = 0;
    public static float sunTrackDis = 0;
    public static int cornFreezed = 0;
    //----------------------------------------------

    public static int throughMidScene = 0;
    public static float sunTrackDDis = 0;

    // is the item in block scene
    public static bool propused = false;
    
    //new cell:reward go back to game start page
    public static bool isTeachScene = false;
    public static bool isItemsToSwitchScene = false;
    public static bool isComeBackGameOverScene = false;

    //new cell:reward count corn
    public static int rewardcount = 0;
    public static int pushGoodsNum = 0;
    public static int pushGoodsType = 0x400;
    public static bool isAwardCorn = false;
}

public class MyMethods
{
    /// <summary>
    /// Untags every active object carrying one of the btnTags, so later FindWithTag lookups for
    /// those buttons return nothing until something tags them again. Inactive objects are not found
    /// and keep their tags.
    /// </summary>
    public static void cleanTags()
    {
        for (int i = 0; i < MyValues.btnTags.Length; i++)
        {
            GameObject[] tempBtns = GameObject.FindGameObjectsWithTag(MyValues.btnTags[i]);
            for (int j = 0; j < tempBtns.Length; j++)
            {
                tempBtns[j].tag = "Untagged";
            }
        }
    }
}
