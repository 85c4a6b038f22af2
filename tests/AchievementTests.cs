/*
 * Drives the achievement, onboarding, pause and cartoon scenes in the test engine and checks what
 * they leave behind: PlayerPrefs, renderers, played sounds and the loaded level name. Each test
 * starts from Scene.Reset and builds only the objects a scene needs, using the static helpers at
 * the end of the class. It then advances with Host.Frame or Host.Run and asserts. Static state
 * such as TempValue and Time.timeScale carries over between steps, so tests reset it themselves
 * before a second scenario.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests
{
    // J03: the cartoon shows its pages in turn (widescreen places from CartoonBtn) and loads "menu" after page 8; skip loads it at once.
    [Fact]
    public void CartoonPlaysPagesThenMenuAndSkips()
    {
        Scene.Reset();
        // The widescreen placement asserted below depends on this 16:9 aspect; the second scenario
        // keeps the camera's default aspect.
        Scene.MakeCamera().aspect = 16f / 9f;
        Scene.MakeAudio();
        // The first page has six sprites and the last has five, so page1[1] and page8[4] are valid
        // indices.
        GameObject[] page1 = Page(6), page8 = Page(5);
        // matchPS is the local position that page1[1] must reach within the first second.
        page1[1].AddComponent<CartoonBtn>().matchPS = new Vector3(3, 0, 1);
        Cartoon(page1, page8);
        Host.Run(1f);
        Assert.True(page1[0].renderer.enabled);
        Assert.True(Vector3.Distance(new Vector3(3, 0, 1), page1[1].transform.localPosition) < 0.01f);
        Assert.False(page8[0].renderer.enabled);
        // At 1 + 29.5 = 30.5 s, the last page's final sprite must be shown while no level has
        // loaded yet; the eight pages hold 6+4+2+3+4+5+1+5 = 30 sprites.
        Host.Run(29.5f);
        Assert.True(page8[4].renderer.enabled);
        Assert.Equal("", Application.loadedLevelName);
        // After another 2.5 s, 33 s in all, "menu" must be loaded.
        Host.Run(2.5f);
        Assert.Equal("menu", Application.loadedLevelName);

        Scene.Reset();
        Scene.MakeCamera();
        Scene.MakeAudio();
        Cartoon(Page(6), Page(5));
        CartoonBtn_MainOther skip = Scene.MakeButton<CartoonBtn_MainOther>("BtnMain");
        // One frame lets the director and the button start before the tap.
        Host.Frame();
        Scene.Tap(skip.gameObject);
        // Skipping plays sound 75 exactly once and loads "menu" without waiting for any page.
        Assert.Equal(1, Scene.Played(75));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    // J12: a first run stops the music, pushes three goals on the onboarding board (paused) and goes to "game";
    // the board's close button works at timeScale 0; a returning player gets the saved background and the shop.
    [Fact]
    public void FirstRunOnboardsGoalsThenCloseResumes()
    {
        Scene.Reset();
        Scene.MakeCamera();
        Scene.MakeAudio();
        AudioSource music = GameObject.FindWithTag("SingleAudio").GetComponent<AudioSource>();
        // The music is started so that the first-run switch can be seen stopping it.
        music.Play();
        MakeController();
        Host.Frame();
        GameObject gui = Scene.Make("PushAchievementGUI");
        // The onboarding prefab is built at y = 100; closing must move the spawned clone to y =
        // -60.
        gui.AddComponent<NoDestroy>();
        gui.transform.position = new Vector3(0, 100, 0);
        Scene.MakeButton<BtnCloseGUI>("BtnClose").transform.parent = gui.transform;
        // With no saved high score or play count, this is a first run: the switch must stop the
        // music, load "game", set timeScale to 0 and spawn the board as a clone.
        Switch(gui, Scene.Make("GGView"));
        Assert.False(music.isPlaying);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(0f, Time.timeScale);
        GameObject board = GameObject.Find("PushAchievementGUI(Clone)");
        // Reads the three pushed slots with -1 as the default, so an unset slot can't pass; three
        // distinct non-negative values mean three different goals.
        int[] pushed = Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("pushingAchievementEntry" + i, -1)).ToArray();
        Assert.Equal(3, pushed.Where(n => n >= 0).Distinct().Count());
        // The board's entries must carry the pushed goals in slot order.
        Assert.Equal(pushed, board.GetComponentsInChildren<PushAchievementEntry>().Select(e => e.achieveNum));
        Scene.MakeCamera();
        // The tap happens while Time.timeScale is 0, so the close button must act without any
        // scaled time passing.
        Scene.Tap(board.transform.Find("BtnClose").gameObject);
        Assert.Equal(-60f, board.transform.position.y);
        Assert.Equal(1f, Time.timeScale);

        Scene.Reset();
        Scene.MakeAudio();
        MakeController();
        Host.Frame();
        // A saved high score and a play count of 1 make this a returning player.
        PlayerPrefs.SetInt("HighestScore", 900);
        PlayerPrefs.SetInt("PlayGame_Num", 1);
        string dir = Application.dataPath + "/Resources/CaptrueScreen/";
        Directory.CreateDirectory(dir);
        // Writes a small saved background under the capture folder; the switch must load it into
        // GGView's material.
        File.WriteAllBytes(dir + "GGView.png", new byte[] { 137, 80, 78, 71 });
        GameObject ggView = Scene.Make("GGView");
        Material background = ggView.renderer.material;
        // The onboarding object goes unused here: a returning player must reach "shop" with no
        // pushed goal written and time running.
        Switch(Scene.Make("unused"), ggView);
        // The file is removed right after the switch, before any assert can fail and leave it in
        // place.
        File.Delete(dir + "GGView.png");
        Assert.NotNull(background.mainTexture);
        Assert.Equal("shop", Application.loadedLevelName);
        Assert.Equal(-1, PlayerPrefs.GetInt("pushingAchievementEntry0", -1));
        Assert.Equal(1f, Time.timeScale);
    }

    // J13: the day streak counts, and a broken one keeps the goal it earned; pushed goals progress and award the board, others don't; at the game over a done
    // entry plays out (sounds 71, 73) and a new pushed goal takes its place.
    [Fact]
    public void PushedGoalsProgressAwardAndRefill()
    {
        Scene.Reset();
        Scene.MakeCamera();
        Scene.MakeAudio();
        // lastDay is yesterday's day of the year and continueDay is 2, so the controller must
        // extend the streak to 3 and set achieve28 to 20.
        PlayerPrefs.SetInt("lastDay", DateTime.Now.AddDays(-1).DayOfYear);
        PlayerPrefs.SetInt("continueDay", 2);
        PlayerPrefs.SetInt("StrawedHideCorn", 250);
        // Pushes goals 7, 10 and 16, each with pushAchieve at 10.
        Push(7, 10, 16);
        Scene.MakeNumbers("CornScore", "CornScore").number = 200;
        AchievementController ac = MakeController();
        // A distance of 3000 for 0.1 s feeds the goals; it is zeroed again so later steps don't
        // keep counting it.
        TempValue.dis = 3000;
        Host.Run(0.1f);
        TempValue.dis = 0;
        Assert.Equal(3, PlayerPrefs.GetInt("continueDay"));
        Assert.Equal(20, PlayerPrefs.GetInt("achieve28"));
        // Pushed goals 7 and 10 progress to 100 and 50 while 16 stays at 0; goal 0, which isn't
        // pushed, stays at 0 too.
        Assert.Equal(new[] { 100, 50, 0, 0 }, new[] { 7, 10, 16, 0 }.Select(n => PlayerPrefs.GetInt("achieve" + n)));
        AchievementBoard board = GameObject.Find("Board(Clone)").GetComponent<AchievementBoard>();
        // Goal 7 is done, so the board shows its one-based number: icon "icon_08" and description
        // "8".
        Assert.Equal("icon_08", board.iconObj.renderer.material.mainTexture.name);
        Assert.Equal("8", board.descriptionObj.renderer.material.mainTexture.name);

        // The run ends: the game-over board puts up the three entries; only goal 7's (done) plays out.
        Scene.MakeNumbers("Score", "Score");
        Scene.Make("PropertyAppend", "PropertyAppend").AddComponent<PropertyAppend>();
        GameOverGUI over = Scene.Make("GameOverGUI").AddComponent<GameOverGUI>();
        over.score = Scene.MakeNumbers("score");
        over.cornScore = Scene.MakeNumbers("corn");
        over.disScore = Scene.MakeNumbers("dis");
        // With gameover set, 2 s lets the game-over board show its entries and play the done one
        // out.
        TempValue.gameover = true;
        Host.Run(2f);
        Assert.Equal(new[] { 1, 1 }, new[] { Scene.Played(71), Scene.Played(73) });
        Assert.Equal(4, over.gameObject.GetComponentsInChildren<AnimAchievementEntry>().Length);
        // Slot 0 held the finished goal 7, so it must now hold another goal; slot 1 keeps 10.
        int next = PlayerPrefs.GetInt("pushingAchievementEntry0");
        Assert.NotEqual(7, next);
        Assert.Equal(10, PlayerPrefs.GetInt("pushingAchievementEntry1"));
        Assert.Equal(10, PlayerPrefs.GetInt("pushAchieve" + next));
        // The new entry's icon is the new goal plus one, padded to two digits: goal 4 gives
        // "icon_05".
        Assert.Contains("icon_" + (next + 1).ToString("00"), UnityEngine.Object.FindObjectsOfType<AnimAchievementEntry>()
            .Select(e => e.iconObj.renderer.material.mainTexture).Where(t => t != null).Select(t => t.name));

        Scene.Reset();
        // Three days since lastDay breaks the streak: continueDay drops to 0, while achieve28,
        // already at 100, stays.
        PlayerPrefs.SetInt("lastDay", DateTime.Now.AddDays(-3).DayOfYear);
        PlayerPrefs.SetInt("achieve28", 100);
        MakeController();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("continueDay"));
        Assert.Equal(100, PlayerPrefs.GetInt("achieve28"));
    }

    // J38: the HUD's pause button stops time and brings the pause board, which shows the three pushed goals (or the
    // all-done panel), shares through the player's language's buttons only; resume counts "Ready...Go" down.
    [Fact]
    public void PauseShowsGoalsSharesAndCountsDown()
    {
        Scene.Reset();
        Scene.MakeCamera();
        Scene.MakeAudio();
        // Goals 0, 1 and 2 are pushed; the pause board must show them in this order with corn
        // values 1000, 3000 and 1000.
        Push(0, 1, 2);
        AchievementController ac = MakeController();
        Host.Frame();
        PauseGUI pause = Pause();
        // The pause board starts at local y = -80; pause must bring it to the origin, and resume
        // must send it back.
        pause.transform.localPosition = new Vector3(0, -80, 0);
        LanguageControllerInPause lang = Scene.Make("Language").AddComponent<LanguageControllerInPause>();
        // The share buttons sit at x = -4, -2, 0, 2 and 4; the Sina one must stay silent and the
        // Facebook one must play the button sound once.
        lang.BtnSina = Share(-4); lang.BtnTencent = Share(-2); lang.BtnWeChat = Share(0);
        lang.BtnFacebook = Share(2); lang.BtnTwitter = Share(4);
        TimeTicker ticker = Scene.Make("Ticker", null, pause.transform).AddComponent<TimeTicker>();
        // Eighteen empty frames for the countdown numbers.
        ticker.numberAnim = new Texture[18];
        BtnPause btnPause = Scene.MakeButton<BtnPause>("BtnPause", "BtnPause");
        btnPause.transform.position = new Vector3(6, 4, 0);
        btnPause.pauseGUI = pause.gameObject;
        BtnResume resume = Scene.MakeButton<BtnResume>("BtnResume");
        resume.transform.parent = pause.transform;
        resume.transform.localPosition = new Vector3(0, -3, 0);
        resume.ticker = ticker;
        Host.Frame();
        // Pausing must stop time and show the goals panel, not the all-done one.
        Scene.Tap(btnPause.gameObject);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Vector3.zero, pause.transform.localPosition);
        Assert.True(pause.NormalPauseGUI[0].renderer.enabled);
        Assert.False(pause.NoPushGUI.renderer.enabled);
        PushAchievementEntry[] shown = pause.gameObject.GetComponentsInChildren<PushAchievementEntry>();
        Assert.Equal(new[] { 0, 1, 2 }, shown.Select(e => e.achieveNum));
        Assert.Equal(new[] { 1000, 3000, 1000 }, shown.Select(e => e.cornValue.number));

        Scene.Tap(lang.BtnSina);
        Assert.Equal(0, Scene.Played(Sound.BTN));
        Scene.Tap(lang.BtnFacebook);
        Assert.Equal(1, Scene.Played(Sound.BTN));

        Scene.Tap(resume.gameObject);
        // Within 3 s of resuming, sound 88 plays three times and 87 once, time runs again, the
        // board is back at y = -80 and the ticker is hidden.
        Host.Run(3f);
        Assert.Equal(new[] { 3, 1 }, new[] { Scene.Played(88), Scene.Played(87) });
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-80f, pause.transform.localPosition.y);
        Assert.False(ticker.renderer.enabled);

        // With every goal done, a freshly built pause board shows the all-done panel after one
        // frame.
        ac.AllCompleted = true;
        PauseGUI done = Pause();
        Host.Frame();
        Assert.True(done.NoPushGUI.renderer.enabled);
        Assert.False(done.NormalPauseGUI[0].renderer.enabled);
    }

    /// <summary>
    /// Writes goals[0..2] into the three pushed slots and sets each goal's pushAchieve to 10; fewer
    /// than three goals throws IndexOutOfRangeException, and extras are ignored.
    /// </summary>
    static void Push(params int[] goals)
    {
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetInt("pushingAchievementEntry" + i, goals[i]);
            PlayerPrefs.SetInt("pushAchieve" + goals[i], 10);
        }
    }

    // The kept controller with its prefabs (entries, board) and the entries' places, as the menu scene holds it.
    static AchievementController MakeController()
    {
        // Zeroes the static distance and mid-scene flag left by earlier steps before the
        // controller starts.
        TempValue.dis = 0;
        TempValue.inMidScene = false;
        GameObject go = Scene.Make("AchievementController", "AchievementController");
        AchievementController ac = go.AddComponent<AchievementController>();
        ac.pushAchievementEntry = Entry<PushAchievementEntry>("PushEntry", go.transform);
        AnimAchievementEntry anim = ac.animAchievementEntry = Entry<AnimAchievementEntry>("AnimEntry", go.transform);
        anim.icon = anim.iconObj;
        // The anim entry uses its own icon object as its icon and gets two single-shot animations.
        anim.mask = Once(anim.transform);
        anim.iconBackAnim = Once(anim.transform);
        anim.achieveIcon = Scene.Make("AchieveIcon", null, go.transform).AddComponent<AchieveIcon>();
        anim.achieveIcon.icon = Scene.Make("icon", null, anim.achieveIcon.transform);
        ac.achievementBoard = Entry<AchievementBoard>("Board", go.transform);
        // Three anchor transforms, one per pushed slot.
        ac.PushAchievementEntryPSs = Enumerable.Range(0, 3).Select(i => Scene.Make("PS" + i, null, go.transform).transform).ToArray();
        return ac;
    }

    /// <summary>
    /// The constraint lets one helper set iconObj and descriptionObj on any board type; only a
    /// PushAchievementEntry also gets the corn number that the pause test reads.
    /// </summary>
    static T Entry<T>(string name, Transform parent) where T : AchievementBoard
    {
        T e = Scene.Make(name, null, parent).AddComponent<T>();
        e.iconObj = Scene.Make("icon", null, e.transform);
        e.descriptionObj = Scene.Make("description", null, e.transform);
        PushAchievementEntry p = e as PushAchievementEntry;
        if (p != null) p.cornValue = Scene.MakeNumbers("corn", null, e.transform);
        return e;
    }

    static AnimateOnce Once(Transform parent)
    {
        AnimateOnce once = Scene.Make("anim", null, parent).AddComponent<AnimateOnce>();
        // Two null textures give the animation frames to step through.
        once.frames = new Texture[2];
        return once;
    }

    static void Switch(GameObject onboard, GameObject ggView)
    {
        SwitchScene s = Scene.Make("SwitchScene").AddComponent<SwitchScene>();
        s.prefabPushAchievementGUI = onboard;
        s.GGView = ggView;
        // One frame lets SwitchScene run its start-up, so callers can assert as soon as Switch
        // returns.
        Host.Frame();
    }

    static PauseGUI Pause()
    {
        PauseGUI p = Scene.Make("PauseGUI").AddComponent<PauseGUI>();
        // One goals panel plus the all-done panel; the tests check which of the two is enabled.
        p.NormalPauseGUI = new[] { Scene.Make("goals", null, p.transform) };
        p.NoPushGUI = Scene.Make("allDone", null, p.transform);
        return p;
    }

    static GameObject Share(float x)
    {
        BtnShareInPause b = Scene.MakeButton<BtnShareInPause>("Share");
        // Only x differs, so the buttons stand apart on one row.
        b.transform.position = new Vector3(x, 0, 0);
        return b.gameObject;
    }

    static GameObject[] Page(int count)
    {
        GameObject[] page = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            page[i] = Scene.Make("sprite");
            // Sprites start hidden so the cartoon test can tell which ones the director has shown.
            page[i].renderer.enabled = false;
            page[i].AddComponent<SpriteAnima>().time = 0.5f;
        }
        return page;
    }

    // The cartoon scene's director with its eight pages (the given first and last) and the continue button.
    static CartoonDirector Cartoon(GameObject[] first, GameObject[] last)
    {
        CartoonDirector d = Scene.Make("CartoonDirector").AddComponent<CartoonDirector>();
        d.CartoonSprites01 = first;
        // The six middle pages have 4, 2, 3, 4, 5 and 1 sprites.
        d.CartoonSprites02 = Page(4);
        d.CartoonSprites03 = Page(2);
        d.CartoonSprites04 = Page(3);
        d.CartoonSprites05 = Page(4);
        d.CartoonSprites06 = Page(5);
        d.CartoonSprites07 = Page(1);
        d.CartoonSprites08 = last;
        d.Cartoon_Btn = Scene.Make("Cartoon_Btn");
        d.Cartoon_Btn.AddComponent<SpriteAnima>();
        return d;
    }
}
