/*
 * Sets up small menu scenes from Scene's helpers and steps them a frame at a time through Host,
 * reading the results back from PlayerPrefs, static TempValue, AboutKey and MenuViewKEY state,
 * Social's recorded reports and the loaded level name. Taps go through Scene.Tap, which projects
 * an object through the first camera. TapButton and Press bundle the common button and gamepad
 * steps. Most tests call Scene.Reset first because that shared static state carries over between
 * tests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
    // A menu button tapped in a scene with a camera and the audio; gives the menu's audio source.
    static AudioSource TapButton<T>() where T : Component
    {
        // The camera must exist before the tap, because Scene.Tap projects the target through the
        // first camera.
        Scene.MakeCamera();
        AudioSource audio = Scene.MakeAudio().audio;
        T button = Scene.MakeButton<T>(typeof(T).Name);
        // One frame lets the button's scripts start before it is tapped.
        Host.Frame();
        Scene.Tap(button.gameObject);
        return audio;
    }

    /// <summary>
    /// One frame with the axis at the value, then one at zero, so each call is a single push and
    /// consecutive calls are separate presses.
    /// </summary>
    static void Press(string axis, float value)
    {
        Host.SetAxis(axis, value);
        Host.Frame();
        Host.SetAxis(axis, 0);
        Host.Frame();
    }

    // J02: kept services survive a level load, the screen follows the device, the menu music starts, Escape quits.
    [Fact]
    public void PlatformGlue()
    {
        Scene.Reset();
        Audio audio = Scene.MakeAudio();
        GameObject services = Scene.Make("Services");
        services.AddComponent<NoDestroy>();
        services.AddComponent<ScreenOrientationController>();
        services.AddComponent<ExitGame>();
        // The music object in state 2 is expected to play the clip named "2" on the Audio source.
        Scene.Make("Music").AddComponent<SwitchAudioState>().nowState = 2;
        Input.deviceOrientation = DeviceOrientation.LandscapeRight;
        Host.Frame();
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        Assert.True(audio.audio.isPlaying);
        Assert.Equal("2", audio.audio.clip.name);
        // The services object must survive this load, which the later assert on it checks.
        Application.LoadLevel("menu");
        Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
        Host.Frame();
        Assert.True(services);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(Application.isQuitRequested);
        Host.SetKey(KeyCode.Escape, true);
        Host.Frame();
        Assert.True(Application.isQuitRequested);
    }

    // J04: the menu shows the best score and the best distance kept in PlayerPrefs.
    [Fact]
    public void BestScoreAndDistance()
    {
        Scene.Reset();
        PlayerPrefs.SetInt("HighestScore", 1234);
        PlayerPrefs.SetInt("BestDis", 567);
        Numbers score = Scene.MakeNumbers("Score");
        score.gameObject.AddComponent<ShowHighestScore>();
        Numbers dis = Scene.MakeNumbers("Dis");
        dis.gameObject.AddComponent<ShowBestDis>();
        // The single frame lets both display scripts copy the stored values into their Numbers.
        Host.Frame();
        Assert.Equal(1234, score.number);
        Assert.Equal(567, dis.number);
    }

    // J05: the first land is 0 until the third land is through, then one of 0-2, and one of 0-3 once all are through.
    [Fact]
    public void FirstLandChoice()
    {
        Scene.Reset();
        // With neither through flag set, all hundred runs must pick land 0.
        Assert.Equal(new[] { 0 }, Lands());
        PlayerPrefs.SetInt("ThirdThrough", 1);
        Assert.Equal(new[] { 0, 1, 2 }, Lands());
        PlayerPrefs.SetInt("AllThrough", 1);
        Assert.Equal(new[] { 0, 1, 2, 3 }, Lands());
    }

    /// <summary>
    /// Starts StartInit a hundred times and collects every FirstLand it writes; a hundred tries
    /// make it very likely that each allowed land shows up at least once.
    /// </summary>
    static int[] Lands()
    {
        SortedSet<int> lands = new SortedSet<int>();
        for (int i = 0; i < 100; i++)
        {
            GameObject go = Scene.Make("StartInit");
            go.AddComponent<StartInit>();
            Host.Frame();
            // A default of -1 would show up in the result if StartInit ever wrote nothing.
            lands.Add(PlayerPrefs.GetInt("FirstLand", -1));
            // Destroyed each time, so only one StartInit runs per frame.
            UnityEngine.Object.Destroy(go);
        }
        // The SortedSet keeps the lands distinct and ascending, so the result compares directly
        // with arrays like 0, 1, 2.
        return new List<int>(lands).ToArray();
    }

    // J06: the gift button shows today's gift set, taking it pays it once; claimed today, the button is gone.
    [Fact]
    public void DailyGift()
    {
        Scene.Reset();
        // GiftInNext 1 selects the day's gift set; claiming it advances the value to 2.
        PlayerPrefs.SetInt("GiftInNext", 1);
        PlayerPrefs.SetInt("CornScore", 50);
        Scene.MakeCamera();
        Scene.MakeAudio();
        GameObject gui = Scene.Make("RewardInDayGUI");
        // The dialog starts at y 100; opening it brings it to the origin.
        gui.transform.position = new Vector3(0, 100, 0);
        RewardInDay reward = gui.AddComponent<RewardInDay>();
        reward.today_gifts = Scene.Make("Gifts", null, gui.transform).AddComponent<GiftSelector>();
        reward.today_gifts.gifts = new GameObject[2];
        tk2dTextMesh[] texts = new tk2dTextMesh[2];
        for (int i = 0; i < 2; i++)
        {
            reward.today_gifts.gifts[i] = Scene.Make("gift" + i, null, reward.today_gifts.transform);
            reward.today_gifts.gifts[i].AddComponent<RewardGift>();
            texts[i] = Scene.Make("count", null, reward.today_gifts.gifts[i].transform).AddComponent<tk2dTextMesh>();
        }
        BtnGiftInDay gift = MakeGiftButton(gui);
        ButtonGetGift get = Scene.MakeButton<ButtonGetGift>("BtnGetGift");
        get.transform.parent = gui.transform;
        get.transform.localPosition = new Vector3(3, -2, 0);
        // The claim button is pointed at the gift button's holder object.
        get.RewardInterface = gift.transform.parent.gameObject;
        Host.Frame();
        Assert.True(MenuViewKEY.isHaveGift);

        Scene.Tap(gift.gameObject);
        Assert.Equal(Vector3.zero, gui.transform.position);
        Assert.Equal(new[] { "+300", "X2" }, new[] { texts[0].text, texts[1].text });
        Scene.Tap(get.gameObject);
        // The first gift adds 300 to the 50 stored, giving 350; the second gives 2 rescue cars.
        Assert.Equal(350, PlayerPrefs.GetInt("CornScore", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("props_RescueCar", 0));
        Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("RewardInDay", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("GiftInNext", 0));
        // After the claim the dialog moves to local y -75 and the gift button is destroyed.
        Assert.Equal(-75f, gui.transform.localPosition.y);
        Assert.False(gift);

        // A fresh button made after today's claim is destroyed on its first frame, and the gift
        // flag is cleared.
        gift = MakeGiftButton(gui);
        Host.Frame();
        Assert.False(gift);
        Assert.False(MenuViewKEY.isHaveGift);
    }

    /// <summary>
    /// Builds the gift button under its own holder at x -3 with a background child, so it can be
    /// remade to act like a later menu visit.
    /// </summary>
    static BtnGiftInDay MakeGiftButton(GameObject gui)
    {
        GameObject holder = Scene.Make("GiftInDay");
        BtnGiftInDay gift = Scene.MakeButton<BtnGiftInDay>("BtnGiftInDay");
        gift.transform.parent = holder.transform;
        gift.transform.position = new Vector3(-3, 0, 0);
        gift.BtnBg = Scene.Make("BtnBg", null, holder.transform);
        gift.RewardInDayGUI = gui;
        return gift;
    }

    // J07: "about us" plays the button sound and opens its level.
    [Fact]
    public void AboutUs()
    {
        Scene.Reset();
        AudioSource sound = TapButton<BtnAboutUs>();
        // The clip is matched by the name of sound_type value 75, in the same way Scene.Played
        // counts clips.
        Assert.Equal(((sound_type)75).ToString(), sound.lastOneShot.name);
        Assert.Equal("about_us", Application.loadedLevelName);
    }

    // J08: the debug button wipes all progress and reloads the menu.
    [Fact]
    public void ResetProgress()
    {
        Scene.Reset();
        PlayerPrefs.SetInt("CornScore", 900);
        TapButton<PerfectIsShit>();
        // A default of -1 shows the key was deleted, not just set to zero.
        Assert.Equal(-1, PlayerPrefs.GetInt("CornScore", -1));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    // J09: signing in uploads the best score and the 36 achievements; the score board shows the leaderboard's score,
    // the best it was given (a later sign-in after a progress reset uploads 0).
    [Fact]
    public void GameCenterUpload()
    {
        Scene.Reset();
        PlayerPrefs.SetInt("HighestScore", 900);
        PlayerPrefs.SetInt("achieve0", 100);
        // Only two achievements are stored; the others report 0, as achieve1 shows.
        PlayerPrefs.SetInt("achieve35", 40);
        GameCenter center = Scene.Make("GameCenter", "GameCenter").AddComponent<GameCenter>();
        Linker linker = Scene.Make("Linker").AddComponent<Linker>();
        Numbers board = Scene.MakeNumbers("HighestScore", "HighestScore");
        Host.Frame();
        Assert.Equal(900, Social.reportedScores["score"]);
        // One progress report for each key from achieve0 to achieve35.
        Assert.Equal(36, Social.reportedProgress.Count);
        Assert.Equal(new[] { 100.0, 0.0, 40.0 }, new[] { Social.reportedProgress["achieve0"], Social.reportedProgress["achieve1"], Social.reportedProgress["achieve35"] });

        // The linker parses the score string it receives into the board.
        linker.LoadScore("777");
        Assert.Equal(777, board.number);
        // A reset to 0 and a new GameCenter upload 0, yet loading the score afterwards still gives
        // the 900 uploaded first.
        PlayerPrefs.SetInt("HighestScore", 0);
        Scene.Make("GameCenter").AddComponent<GameCenter>();
        Host.Frame();
        center.LoadScore("score");
        Assert.Equal(900, board.number);
        // The string argument sets TempValue.userAuthenticated in both directions.
        linker.UserAuthenticated("true");
        Assert.True(TempValue.userAuthenticated);
        linker.UserAuthenticated("false");
        Assert.False(TempValue.userAuthenticated);
    }

    // J10: the gamepad moves the menu, shop and game-over selections round, skipping the gift when there is none.
    [Fact]
    public void GamepadCodes()
    {
        Scene.Reset();
        // The gift flag is cleared before the menu key script starts.
        MenuViewKEY.isHaveGift = false;
        Scene.Make("Menu").AddComponent<MenuViewKEY>();
        Host.Frame();
        Press("Joy1 Axis 1", 1);
        Press("Joy1 Axis 1", 1);
        Press("Joy1 Axis 1", 1);
        // Three right presses wrap the selection back to 0; the fourth lands on 2, not on 1.
        Assert.Equal(0, AboutKey.homeBtnCode);
        Press("Joy1 Axis 1", 1);
        Assert.Equal(2, AboutKey.homeBtnCode);
        // Down on the vertical axis moves the music selection to 3.
        Press("Joy1 Axis 2", -1);
        Assert.Equal(3, AboutKey.homeVMusicCode);

        Scene.Make("Shop").AddComponent<ShopViewKEY>();
        Host.Frame();
        Press("Joy1 Axis 1", -1);
        // Left from the start of the shop wraps backward to 47.
        Assert.Equal(47, AboutKey.thingsBtnCode);
        Host.SetKey(KeyCode.JoystickButton5, true);
        Host.Frame();
        // Shoulder button 5 moves the shop selection to 4.
        Assert.Equal(4, AboutKey.rightBtnCode);

        Scene.Make("GameOver").AddComponent<GameOverKEY>();
        Host.Frame();
        Press("Joy1 Axis 1", -1);
        Assert.Equal(2, AboutKey.gameOverBtnCode);
        Assert.False(Application.isQuitRequested);
        // Button 8 on the game-over screen requests quit.
        Host.SetKey(KeyCode.JoystickButton8, true);
        Host.Frame();
        Assert.True(Application.isQuitRequested);
    }

    // J11: on a screen wider than 1.6 the side panels move out by 1.6 (or their own d); on 3:2 they stay.
    [Fact]
    public void WideScreenShift()
    {
        Scene.Reset();
        Camera cam = Scene.MakeCamera();
        Transform narrow = Scene.Make("LU").transform;
        narrow.gameObject.AddComponent<GameLU>();
        // At the camera's default aspect, which the test comment gives as 3:2, the panel keeps z
        // 0.
        Host.Frame();
        Assert.Equal(0f, narrow.position.z);

        // 16:9 is about 1.78, above 1.6, so LU shifts to -1.6, RD to 1.6 and LR to its own d of
        // -0.5.
        cam.aspect = 16f / 9f;
        Transform lu = Scene.Make("LU").transform, rd = Scene.Make("RD").transform, lr = Scene.Make("LR").transform;
        lu.gameObject.AddComponent<GameLU>();
        rd.gameObject.AddComponent<GameRD>();
        lr.gameObject.AddComponent<GameLRAspect>().d = -0.5f;
        Host.Frame();
        Assert.Equal(new[] { -1.6f, 1.6f, -0.5f }, new[] { lu.position.z, rd.position.z, lr.position.z });
    }
}
