using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests
{
    // A run in the Sun's land with the revive dialog and the player's corn.
    static OtherOpportunityGUI MakeRun(int corn)
    {
        OtherOpportunityGUI gui = Scene.MakeChase<Sun>("Sun", 0);
        PlayerPrefs.SetInt("CornScore", corn);
        return gui;
    }

    // J39: with corn enough, the Sun passing the running car turns the camera to it and the dialog pauses the game
    // asking 500; its continue button, shown with the price text and enabled by its animation, pays, closes it,
    // resumes; the revive flight ends 50 m on (ReviveCount 2, the Sun restarts far behind, the dialog stays shut).
    [Fact]
    public void ReviveFromDialog()
    {
        // A revive costs 500, so 1500 corn leaves 1000.
        OtherOpportunityGUI gui = MakeRun(1500);
        Camera guiCamera = Scene.MakeCamera("GUICamera");
        gui.textImg.SetActive(false);
        GameObject go = Scene.Make("BtnContinueGameOver", null, gui.textImg.transform);
        go.AddComponent<BoxCollider>();
        BtnContinueGameOver btn = go.AddComponent<BtnContinueGameOver>();
        btn.otherOpportunityGUI = gui;
        // The button is off until its animation enables it, so the tap only works once the dialog
        // is fully shown.
        btn.enabled = false;
        AnimateBtn anim = go.AddComponent<AnimateBtn>();
        anim.frames = new Texture[2];
        anim.hideAferPlay = false;
        // By 25 s the Sun has passed the car and the dialog has paused the game.
        Host.Run(25f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(TempValue.willOver);
        Assert.Equal(5f, gui.transform.localPosition.x);
        Assert.Equal(500, gui.GetComponentInChildren<Numbers>().number);
        Assert.True(btn.enabled);
        // The tap goes through the GUI camera's screen point of the button.
        Host.Tap(guiCamera.WorldToScreenPoint(go.transform.position));
        Assert.Equal(1000, PlayerPrefs.GetInt("CornScore"));
        Assert.Equal(-35f, gui.transform.localPosition.y);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(TempValue.timlyRevive);
        Transform car = GameObject.FindWithTag("Player").transform;
        Assert.False(car.rigidbody.useGravity);
        Host.Run(2f);
        Assert.False(TempValue.willOver);
        Assert.Equal(2, TempValue.ReviveCount);
        // After the revive, the Sun restarts 100 to 160 behind the car.
        Assert.InRange(GameObject.FindWithTag("Sun").transform.position.z - car.position.z, -160, -100);
        Assert.Equal(-35f, gui.transform.localPosition.y);
    }

    // J39 with too little corn, then J40: the Sun passes the running car and wins; the board shows score, corn, distance
    // with car 8's multipliers (x1.1, x1.19), reports the score, keeps the records, pays the corn once.
    [Fact]
    public void BossWinsResultsBoard()
    {
        // 400 corn is short of the 500 price, so no revive dialog comes and the Sun wins.
        MakeRun(400);
        PlayerPrefs.SetInt("CurrentCar", 8);
        Scene.Make("PropertyAppend", "PropertyAppend").AddComponent<PropertyAppend>();
        Scene.Make("GameCenter").AddComponent<GameCenter>();
        Numbers score = Scene.MakeNumbers("Score", "Score");
        // The score is 1300 plus the pending 200, giving 1500. With car 8's x1.1 that makes 1650.
        score.number = 1300;
        score.addNumber = 200;
        // 100 corn × 1.19 = 119. The stored 400 + 119 = 519, paid once.
        Scene.MakeNumbers("CornScore", "CornScore").number = 100;
        TempValue.dis = 100;
        TempValue.isAwardCorn = true;
        Scene.Make("HighScorePS", "HighScore");
        Scene.Make("GUICamera", "GUICamera");
        GameOverGUI board = Scene.Make("GameOverGUI").AddComponent<GameOverGUI>();
        board.score = Scene.MakeNumbers("score");
        board.cornScore = Scene.MakeNumbers("corn");
        board.disScore = Scene.MakeNumbers("dis");
        board.HighScoreTag = Scene.Prefab("HighScoreTag");
        board.HighScoreTag.AddComponent<HighScoreTagAnim>();
        Host.Run(24.5f);
        Assert.True(TempValue.willOver);
        Assert.Equal(-100f, GameObject.FindWithTag("GamingGUI").transform.localPosition.y);
        Assert.Equal(30f, GameObject.FindWithTag("Sun").rigidbody.velocity.z);
        // The board is filled 2.5 s after willOver.
        Host.Run(2.5f);
        Assert.Equal(new[] { 1650, 119, 100 }, new[] { board.score.number, board.cornScore.number, board.disScore.number });
        Assert.Equal(3.2f, board.transform.localPosition.x);
        Assert.Equal(new[] { 1650, 100, 519 }, new[] { "HighestScore", "BestDis", "CornScore" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(1650, Social.reportedScores["score"]);
        Assert.Single(Object.FindObjectsOfType<HighScoreTagAnim>());
    }

    // Issue 5: a corn card adds 200 to the corn counter, which ticks while it counts and plays its end clip when done.
    [Fact]
    public void CornCounterSounds()
    {
        Scene.Reset();
        Scene.MakeAudio();
        Numbers corn = Scene.MakeNumbers("CornScore", "CornScore");
        corn.aduioScore = new AudioClip();
        corn.aduioScoreEnd = new AudioClip();
        Scene.Make("Card").AddComponent<ItemCardAddCorn>();
        // After 1.1 s the counter is mid-count and has only ticked.
        Host.Run(1.1f);
        Assert.InRange(corn.number, 1, 199);
        Assert.Same(corn.aduioScore, corn.audio.lastOneShot);
        Host.Run(1f);
        Assert.Equal(200, corn.number);
        // 22 ticks and one end clip make the 23 one-shots.
        Assert.Equal(22, corn.audio.oneShots.Count(c => c == corn.aduioScore));
        Assert.Equal(23, corn.audio.oneShots.Count);
        Assert.Same(corn.aduioScoreEnd, corn.audio.lastOneShot);
    }

    // The tutorial level: the car, the teaching sun and its cloud spot, the GUI camera.
    static TeachingSun MakeTutorial(out Car car)
    {
        Scene.Reset();
        TempValue.dis = 0;
        TempValue.willOver = false;
        TempValue.isTeachMouse = false;
        Scene.MakeAudio();
        Scene.MakeCamera();
        Scene.Make("GUICamera", "GUICamera");
        // The demo cloud lands at z 5.
        Scene.Make("CoverCloudPS", "CoverCloudPS").transform.position = new Vector3(0, 0, 5);
        car = Scene.MakeCar();
        GameObject go = Scene.Moving("Sun", "Sun");
        TeachingSun sun = go.AddComponent<TeachingSun>();
        sun.winFrames = sun.normalFrames = sun.coverSunFrames = new Texture[1];
        sun.childObject = Scene.Make("face", null, go.transform);
        Scene.Make("hit", null, sun.childObject.transform).AddComponent<BoxCollider>();
        Scene.Make("TeachingBtnAcc", "TeachingBtnAcc").AddComponent<TeachingBtnAcc>();
        return sun;
    }

    // A trigger on the tutorial's road touched by the car's body (layer 23).
    static void Touch(Component trigger)
    {
        Host.TriggerEnter(trigger.gameObject, GameObject.FindWithTag("CarWhole").collider);
    }

    // J42: a word shows, the car passes checkpoint 1 (word gone), the sun gets 20 ahead: pause, "try again", respawn at
    // the checkpoint with a new learn land; then past the finish: congratulations, taught, on to "switch".
    [Fact]
    public void TutorialTryAgainAndFinish()
    {
        TeachingSun sun = MakeTutorial(out Car car);
        Scene.Make("WhiteCover", "WhiteCover").AddComponent<WhiteCover>();
        Dusk_Tree trees = Scene.Make("BackGround", "BackGround").AddComponent<Dusk_Tree>();
        trees.trees = new[] { Scene.Make("tree0").AddComponent<tree>(), Scene.Make("tree1").AddComponent<tree>() };
        trees.currenttree = trees.trees[0];
        CheckPointController points = Scene.Make("CheckPoints", "CheckPointController").AddComponent<CheckPointController>();
        points.prefabLearnLand = Scene.Prefab("LearnLand");
        points.car = car.gameObject;
        points.checkPoints = new[] { Scene.Make("cp0").transform, Scene.Make("cp1").transform };
        points.checkPoints[1].position = new Vector3(0, 0, 200);
        TeachingController teach = Camera.main.gameObject.AddComponent<TeachingController>();
        teach.duskGui = Scene.Make("DuskGUI");
        teach.checkPointController = points;
        teach.teschingSun = sun;
        teach.tryAgain = Scene.Prefab("TryAgain");
        teach.tryAgain.AddComponent<TryAgain>();
        ShowCongratulations finish = Scene.Make("Finish").AddComponent<ShowCongratulations>();
        finish.transform.position = new Vector3(0, 0, 210);
        finish.congratulations = Scene.Prefab("Congratulation");
        finish.congratulations.AddComponent<Congratulation>();
        PlayerPrefs.SetInt("AllThrough", 1);
        Host.Frame();
        // The tutorial clears AllThrough on start.
        Assert.Equal(0, PlayerPrefs.GetInt("AllThrough", 1));
        // Kept so the check after the respawn can see this land was replaced.
        GameObject land = points.learnLand;
        ShowFinishWord word = Scene.Make("ShowFinishWord").AddComponent<ShowFinishWord>();
        word.word = Scene.Prefab("FinishWord", "FinishWord");
        word.word.AddComponent<WordAnima>();
        Scene.Make("hit", null, word.word.transform).AddComponent<BoxCollider>();
        Touch(word);
        Assert.NotNull(GameObject.FindWithTag("FinishWord"));
        CheckPoint point = Scene.Make("CheckPoint").AddComponent<CheckPoint>();
        point.num = 1;
        Touch(point);
        Touch(Scene.Make("SunShow").AddComponent<SunShow>());
        Assert.True(sun.track);
        // In 3 s the sun gets 20 ahead, which pauses the game and shows "try again".
        Host.Run(3f);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Object.FindObjectOfType<TryAgain>());
        Assert.Null(GameObject.FindWithTag("FinishWord"));
        // 2 s later the game resumes with the car at checkpoint 1, z 200.
        Host.Run(2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(sun.track);
        Assert.InRange(car.transform.position.z, 200, 205);
        Assert.False(land);
        Assert.True(points.learnLand);
        // 7 s more takes the car past the finish at 210.
        Host.Run(7f);
        Assert.Equal(1, PlayerPrefs.GetInt("isTeached"));
        Assert.Equal(90, MyValues.smokesPerOneCloud);
        Assert.Equal("switch", Application.loadedLevelName);
    }

    // J43: tip "07" slides in for 2 s with the block hand, whose demo cloud covers the sun on arrival and is gone after
    // 10 s, spending the block charge; other triggers show the dash button, fill the dusk board's count, the cloud's words, the tap icon for 1.5 s.
    [Fact]
    public void TutorialHints()
    {
        TeachingSun sun = MakeTutorial(out _);
        GameObject tips = Scene.Make("tipALL");
        tk2dSprite tip = Scene.Make("tip", null, tips.transform).AddComponent<tk2dSprite>();
        tip.Collection = tips.AddComponent<tk2dSpriteCollectionData>();
        // spriteId 1 is "07".
        tip.Collection.spriteNames.AddRange(new[] { "01", "07" });
        Scene.Make("TipHandBlockPS", "TipHandBlockPS").transform.position = new Vector3(1, 2, 3);
        Scene.Make("BtnCloudPS", "BtnCloudPS");
        BtnCloud block = Scene.MakeButton<BtnCloud>("BtnCloud", "BtnCloud");
        block.Num_coverCloud = 1;
        GameObject hand = Scene.Prefab("TipHandBlock");
        AnimateBlock anim = hand.AddComponent<AnimateBlock>();
        anim.frames = new Texture[6];
        anim.coverTeaching = Scene.Prefab("CoverTeaching");
        anim.coverTeaching.AddComponent<CoverTeaching>();
        hand.AddComponent<TipHandBlock>();
        TipShow show = Scene.Make("Position11").AddComponent<TipShow>();
        show.tipHand = hand;
        Scene.Make("DuskGUI", "DuskGUI");
        TipsCloudAnmi cloud = Scene.Make("TipsCloudPS", "TipsCloudPS").AddComponent<TipsCloudAnmi>();
        cloud.textrue = Scene.Make("text").AddComponent<tk2dTextMesh>();
        cloud.picture = Scene.Make("picture");
        cloud.frames = new Texture[6];
        TapToFlyAnim tap = Scene.Make("TipsTapPS", "TipsTapPS").AddComponent<TapToFlyAnim>();
        tap.frames = new Texture[1];
        tap.renderer.enabled = false;
        Host.Frame();
        Touch(show);
        Assert.Equal(1, tip.spriteId);
        Host.Run(1.5f);
        Assert.Equal(-100f, tips.transform.position.z, 2);
        Assert.Equal(new Vector3(1, 2, 3), Object.FindObjectOfType<TipHandBlock>().transform.position);
        Assert.True(TempValue.bossCovered);
        Assert.False(sun.childObject.renderer.enabled);
        Host.Run(1.5f);
        // The tip has slid from -100 to -118 by 3 s.
        Assert.Equal(-118f, tips.transform.position.z, 2);
        // At 12 s, past the 10 s cover, the demo cloud is gone.
        Host.Run(9f);
        Assert.Null(Object.FindObjectOfType<CoverTeaching>());
        Assert.Equal(0, block.Num_coverCloud);

        Touch(Scene.Make("AccMask").AddComponent<AccMaskShow>());
        Assert.Equal(0f, GameObject.FindWithTag("TeachingBtnAcc").transform.localPosition.y);
        Touch(Scene.Make("Dusk").AddComponent<AnimShow>());
        Assert.Equal(50, TempValue.notFinishedItemCount);
        Touch(Scene.Make("Cloud").AddComponent<TipsCloudShow>());
        Assert.Equal("^6Double jump!", cloud.textrue.text);
        Touch(Scene.Make("Tap").AddComponent<TapShow>());
        Assert.True(tap.renderer.enabled);
        // 2.5 s outlasts the tap icon's 1.5 s.
        Host.Run(2.5f);
        Assert.False(tap.renderer.enabled);
    }
}
