using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The objects met on the track during a run: corn, straw, critters, chest and cards, items, land changes, background.
public class TrackTests
{
    // Receives the messages sent to an entity id (the car is 4), as the car would.
    class Probe : BaseGameEntity
    {
        public List<int> msgs = new List<int>();
        public override bool HandleMessage(Telegram telegram) { msgs.Add(telegram.Msg); return true; }
    }

    /// <summary>
    /// Registering the probe under an id makes it the receiver of every telegram sent to that id.
    /// Tests use 4 so it hears what is sent to the car.
    /// </summary>
    static Probe ProbeAt(int id) { Probe p = Scene.Make("Probe").AddComponent<Probe>(); p.SetID(id, p); return p; }

    static Collider Body(GameObject go, int layer) { go.layer = layer; return go.AddComponent<BoxCollider>(); }

    // The in-run scene part every track object plays into: camera, audio, HUD numbers, the straw's animation.
    static void Track(int dis = 5000)
    {
        // TempValue fields are static and outlive a test. Each setup therefore sets the ones the
        // track objects read, rather than trusting an earlier test.
        Scene.Reset();
        TempValue.dis = dis;
        TempValue.curLandsType = 0;
        TempValue.isProtected = false;
        TempValue.noHarmTime = -10;
        Scene.MakeCamera();
        Scene.MakeAudio();
        Scene.Make("StrawPosition", "StrawPosition");
        Scene.Moving("Sun", "Sun");
        Scene.Make("StrawAnim", "Straw_Anim").AddComponent<StrawAnim>().animFrames = Scene.Frames(2);
    }

    static Corn MakeCorn(float z)
    {
        GameObject go = Scene.Moving("Corn", null, Scene.Make("Corns").transform);
        go.transform.position = new Vector3(0, 0, z);
        Body(go, 10);
        Corn c = go.AddComponent<Corn>();
        c.frames = c.protectedCorn_ready = c.protectedCorn_dusk = Scene.Frames(2);
        return c;
    }

    // J25: the straw takes a corn, which flies to the straw: corn +1 (+2 with the DoubleCorn card), score +3, smoke.
    [Fact]
    public void StrawCollectsCorn()
    {
        Track(0);
        Probe car = ProbeAt(4);
        Numbers corn = Scene.MakeNumbers("CornScore", "CornScore"), score = Scene.MakeNumbers("Score", "Score");
        GameObject straw = Scene.Make("Straw");
        Body(straw, 12);
        straw.AddComponent<Straw>();
        // The DoubleCorn object is made only at the end of the first pass. The first corn counts
        // single and the second double: corn 1 + 2 = 3, score 3 + 6 = 9.
        for (int times = 1; times <= 2; times++)
        {
            Corn c = MakeCorn(1);
            Host.Frame();
            Host.TriggerEnter(straw, c.collider);
            Host.Run(2f);
            // A destroyed Unity object compares false, so this checks the corn is gone within 2 s.
            Assert.False(c);
            Scene.Make("DoubleCorn", "DoubleCorn");
        }
        Assert.Equal(1 + 2, corn.number);
        Assert.Equal(3 + 6, score.addNumber);
        // Each collected corn sends one telegram 13 to the car, two in all.
        Assert.Equal(new[] { 13, 13 }, car.msgs);
    }

    // J25/J32: the straw grabs a mouse: a half mouse rides the car and the straws are off; 6 s later it drops, straws back.
    // Caught again, the strongest straw's card takes the half mouse off and gives the straws back as well.
    [Fact]
    public void StrawCatchesMouse()
    {
        Track();
        Car car = Scene.MakeCar();
        StrawController straws = car.GetComponentInChildren<StrawController>();
        car.partOfMouse = Scene.Prefab("partOfMouse", "partOfMouse");
        car.partOfMouse.AddComponent<partOfMouse>().otherFrames = Scene.Frames(2);
        car.drop_mouse = Scene.Moving("dropMouse", null, Scene.Prefab("dropMice").transform);
        car.drop_mouse.AddComponent<DropMouse>().dropFrame = Scene.Frames(2);
        // The first pass waits out the 6 s drop. The second pass stops right after the catch, so
        // only the card can free the straws.
        for (int times = 1; times <= 2; times++)
        {
            GameObject mouse = Scene.Moving("Mouse");
            Anim anim = mouse.AddComponent<Anim>();
            anim.runFrames = anim.otherFrames = Scene.Frames(2);
            mouse.transform.position = new Vector3(0, 0, 1);
            Collider head = Body(Scene.Make("head", null, mouse.transform), 16);
            Host.Frame();
            Host.TriggerEnter(straws.strawTomouse.gameObject, head);
            Host.TriggerEnter(mouse, straws.strawTomouse.collider);
            Host.Frame();
            // While a mouse is held, its head and the straws sit on layer 31. The straws' own
            // layer is 12.
            Assert.Equal(31, head.gameObject.layer);
            Assert.NotNull(car.GetComponentInChildren<partOfMouse>());
            Assert.Equal(31, straws.straws[0].gameObject.layer);
            if (times == 2) break;
            // 1 s plus 5.5 s is 6.5 s, just past the 6 s the half mouse rides.
            Host.Run(1f);
            Assert.False(mouse);
            Host.Run(5.5f);
            Assert.Null(car.GetComponentInChildren<partOfMouse>());
            Assert.Equal(12, straws.straws[0].gameObject.layer);
            Assert.NotNull(Object.FindObjectOfType<DropMouse>());
        }
        // The card comes while the second half mouse is still on the car.
        Scene.Make("ItemCardStrawStrongest").AddComponent<ItemCardStrawStrongest>();
        Host.Run(1f);
        Assert.Null(car.GetComponentInChildren<partOfMouse>());
        // The card removes itself within these 7 s and leaves the straws on 12.
        Host.Run(6f);
        Assert.Null(Object.FindObjectOfType<ItemCardStrawStrongest>());
        Assert.Equal(12, straws.straws[0].gameObject.layer);
    }

    static Sunflower Flower()
    {
        GameObject go = Scene.Moving("Sunflower");
        Body(Scene.Make("body", null, go.transform), 13);
        Sunflower f = go.AddComponent<Sunflower>();
        f.frames = f.hitFrames = f.pressedFrames = Scene.Frames(2);
        return f;
    }

    // J32: a sunflower (none before 600 m) hit by the car's body stops the car (msg 10) and flies off; pressed, it bounces the car.
    [Fact]
    public void SunflowerHitOrPressed()
    {
        // 500 m is under 600 m, so the first flower removes itself in its first frame.
        Track(500);
        Sunflower early = Flower();
        Host.Frame();
        Assert.False(early);
        // Flowers made after this, at 5000 m, stay on the track.
        TempValue.dis = 5000;
        // The press count is static; zeroing it lets the assert below read exactly one bounce.
        TempValue.sunflowerJumped = 0;
        Car car = Scene.MakeCar();
        GameObject.FindWithTag("ColliderChassis").AddComponent<Chassis>();
        Sunflower hit = Flower(), pressed = Flower();
        Host.Frame();
        Probe stop = ProbeAt(4);
        // Layer 8 is the car's body; a hit there stops the car and launches the flower at 20 up.
        Host.TriggerEnter(hit.gameObject, Body(Scene.Make("carBody"), 8));
        Assert.Equal(new[] { 10 }, stop.msgs);
        Assert.Equal(20, hit.rigidbody.velocity.y);
        // Layer 18 is the car's top; a press there gives the car 17 up instead.
        Host.TriggerEnter(pressed.gameObject, Body(Scene.Make("carTop"), 18));
        Assert.Equal(17, car.rigidbody.velocity.y);
        Assert.Equal(1, TempValue.sunflowerJumped);
        // Only the hit flower is gone after 0.5 s; the pressed one stays.
        Host.Run(0.5f);
        Assert.False(hit);
        Assert.True(pressed);
    }

    // J33: in the night land a headlight item fills the light (20 uses) and lights it; in daylight it is off.
    [Fact]
    public void HeadlightInTheDark()
    {
        Track();
        // Land type 1 is the night land the headlight needs.
        TempValue.curLandsType = 1;
        PlayerPrefs.SetInt("props_HeadLight", 1);
        GameObject go = Scene.Make("Headlight");
        Collider beam = Body(Scene.Make("beam", null, go.transform), 0);
        Headlight light = go.AddComponent<Headlight>();
        light.headlights = light.headlights_broken = Scene.Frames(2);
        light.dis_HeadLight = Scene.Prefab("HeadLightDis", "HeadLightDis");
        // Within 1.6 s the single headlight item becomes 20 uses and the item count drops to 0.
        Host.Run(1.6f);
        Assert.Equal(20, PlayerPrefs.GetInt("HeadlightNum", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("props_HeadLight", 0));
        Assert.True(go.renderer.enabled);
        Assert.Equal(27, beam.gameObject.layer);
        Assert.NotNull(GameObject.FindWithTag("HeadLightDis"));
        // Back in daylight the light turns off and its distance mark is removed.
        TempValue.curLandsType = 0;
        Host.Frame();
        Assert.False(go.renderer.enabled);
        Assert.Null(GameObject.FindWithTag("HeadLightDis"));
    }

    // J34: the car opens a chest: score +1000 and a card at frame 5; the headlight card gives a headlight item.
    // The stones-to-corn card clears the grass out of sight while it works, its time its own beside a later card's.
    [Fact]
    public void ChestGivesCard()
    {
        Track(0);
        Numbers score = Scene.MakeNumbers("Score", "Score");
        Scene.Make("ChestPS", "ChestPS");
        Scene.Make("ItemCardPS", "ItemCardPS");
        GameObject card = Scene.Prefab("ItemCardHeadLight");
        card.AddComponent<ItemCardHeadLight>();
        GameObject go = Scene.Moving("Chest");
        Body(go, 0);
        ChestCollider chest = go.AddComponent<ChestCollider>();
        chest.frames = new Texture[8];
        chest.renderObj = go;
        chest.ItemCardPS = Camera.main.transform;
        chest.ItemCards = new GameObject[13];
        // All 13 slots hold the headlight card, so whichever card the chest picks is that one.
        for (int i = 0; i < 13; i++) chest.ItemCards[i] = card;
        Host.Frame();
        Host.TriggerEnter(go, Body(Scene.Make("carBody"), 8));
        Assert.Equal(1000, score.addNumber);
        Assert.Equal(1, PlayerPrefs.GetInt("getChestTimes", 0));
        Host.Run(0.5f);
        Assert.NotNull(Object.FindObjectOfType<ItemCardHeadLight>());
        // At 1.7 s in all, both the chest and the shown card are gone, and the headlight item has
        // been granted.
        Host.Run(1.2f);
        Assert.False(go);
        Assert.Null(Object.FindObjectOfType<ItemCardHeadLight>());
        Assert.Equal(1, PlayerPrefs.GetInt("props_HeadLight", 0));

        GameObject grass = Scene.Moving("WindGrass");
        Body(Scene.Make("leaf", null, grass.transform), 13);
        grass.AddComponent<WindGrass>().normalFrames = Scene.Frames(2);
        Host.Frame();
        GameObject stones = Scene.Make("ItemCardStone2Corn");
        stones.AddComponent<ItemCardStone2Corn>();
        Host.Frame();
        Assert.False(grass);
        // The double-corn card comes 2 s into the stones card's run.
        Host.Run(2f);
        GameObject doubled = Scene.Make("ItemCardDoubleCorn");
        doubled.AddComponent<ItemCardDoubleCorn>();
        // At 6 s the stones card has ended, while the double-corn card, only 4 s old, still runs.
        // Each card keeps its own time.
        Host.Run(4f);
        Assert.False(stones);
        Assert.True(doubled);
    }

    // Button prefabs as the controllers' Btns, with the props each names and its count text; their places in a row.
    static T[] Btns<T>(string[] props, out Transform[] places) where T : ItemBtnBase
    {
        T[] btns = new T[props.Length];
        places = new Transform[props.Length];
        for (int i = 0; i < props.Length; i++)
        {
            places[i] = Scene.Make("place").transform;
            // Places sit 2 apart from x = -3, so four buttons stand at -3, -1, 1 and 3.
            places[i].position = new Vector3(2 * i - 3, 0, 0);
            GameObject go = Scene.Prefab("btn" + i);
            go.AddComponent<BoxCollider>();
            Scene.Make("count", null, go.transform).AddComponent<tk2dTextMesh>();
            btns[i] = go.AddComponent<T>();
            btns[i].props = props[i];
        }
        return btns;
    }

    static string Count(Component btn) { return btn.GetComponentInChildren<tk2dTextMesh>().text; }

    // J35: the item buttons show the counts bought. A tap on corn protection spends one and starts protection without a
    // card (the buttons then show the rest): while it works the boss pops no corn. Corn rescue names no effect for a tap.
    [Fact]
    public void ItemButtonsUseCornProtection()
    {
        Track();
        PlayerPrefs.SetInt("props_CornRescue", 1);
        PlayerPrefs.SetInt("props_CornProtection", 2);
        Scene.Make("ItemCardPS", "ItemCardPS");
        ItemsController items = Scene.Make("Items").AddComponent<ItemsController>();
        items.Btns = Btns<ItemBtnBase>(new[] { "props_CornRescue", "props_CornProtection", "props_ShockAbsorber", "props_RescueCar" }, out items.BtnPSs);
        items.Btns[1].itemCard = Scene.Prefab("NoCardAddCornProtected");
        items.Btns[1].itemCard.AddComponent<NoCardAddCornProtected>();
        Host.Frame();
        ItemBtnBase[] shown = items.gameObject.GetComponentsInChildren<ItemBtnBase>();
        Assert.Equal(4, shown.Length);
        Assert.Equal("2", Count(shown[1]));
        // Corn rescue has no tap effect; its count stays at 1.
        Scene.Tap(shown[0].gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("props_CornRescue"));
        Scene.Tap(shown[1].gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("props_CornProtection"));
        Assert.Equal("1", Count(items.gameObject.GetComponentsInChildren<ItemBtnBase>()[1]));
        // The tap sound is played exactly once.
        Assert.Equal(1, Scene.Played(43));
        Corn corn = MakeCorn(1);
        Collider popper = Body(Scene.Make("SunPopper"), 19);
        Host.Run(1f);
        // Protection is on 1 s after the tap.
        Assert.True(TempValue.isProtected);
        Host.TriggerEnter(corn.gameObject, popper);
        // A protected corn stays on layer 10 when the popper (layer 19) touches it.
        Assert.Equal(10, corn.gameObject.layer);
        // 6 s after the tap protection has ended, and the same touch moves the corn to layer 20.
        Host.Run(5f);
        Assert.False(TempValue.isProtected);
        Host.TriggerEnter(corn.gameObject, popper);
        Assert.Equal(20, corn.gameObject.layer);
    }

    // A run's start with the car, the numbers controller in land 1 and the start boosters.
    static StartItemsController Boosters(int headStart, int skipScene, int corn, int thirdThrough)
    {
        Track();
        PlayerPrefs.SetInt("props_HeadStart", headStart);
        PlayerPrefs.SetInt("props_SkipScene", skipScene);
        PlayerPrefs.SetInt("CornScore", corn);
        PlayerPrefs.SetInt("ThirdThrough", thirdThrough);
        TempValue.isItemsToSwitchScene = false;
        Scene.MakeCar();
        Scene.MakeNumbers("DisScore", "DisScore");
        Scene.MakeNumbers("Score", "Score");
        LandsController00 lands = Scene.Make("Lands", "LandController").AddComponent<LandsController00>();
        lands.enabled = false; // its land building is J20's; here it only holds the land types
        lands.curLandsType = lands.nextLandsType = 1;
        Scene.Make("Numbers").AddComponent<NumbersController>();
        StartItemsController boosters = Scene.Make("Boosters").AddComponent<StartItemsController>();
        boosters.Btns = Btns<StartItemBtnBase>(new[] { "props_HeadStart", "props_SkipScene" }, out boosters.BtnPSs);
        Host.Frame();
        return boosters;
    }

    // J35: the start boosters show for 5 s (skip-scene only once the third land was reached); a tap spends one, or pays
    // its corn when there is none, and the booster goes. Skip-scene makes the next land another and counts for its
    // achievement; head start flies the car 700 m. With neither the item nor the corn a tap does nothing.
    [Fact]
    public void StartBoostersSkipSceneAndHeadStart()
    {
        // No head start item, one skip-scene item, 9000 corn, and the third land reached.
        StartItemsController boosters = Boosters(0, 1, 9000, 1);
        Transform car = GameObject.FindWithTag("Player").transform;
        StartItemBtnBase[] shown = boosters.gameObject.GetComponentsInChildren<StartItemBtnBase>();
        Assert.Equal(2, shown.Length);
        Assert.Equal("0", Count(shown[0]));
        Scene.Tap(shown[1].gameObject);
        // A held item is spent first and the corn stays at 9000.
        Assert.Equal(0, PlayerPrefs.GetInt("props_SkipScene"));
        Assert.Equal(9000, PlayerPrefs.GetInt("CornScore"));
        // The next land goes from 1 to 2.
        Assert.Equal(2, GameObject.FindWithTag("LandController").GetComponent<LandsController00>().nextLandsType);
        Assert.True(TempValue.isItemsToSwitchScene);
        Assert.Equal(1, PlayerPrefs.GetInt("SwitchSceneItemUsedTimes"));
        Assert.False(shown[1]);
        Collider body = GameObject.FindWithTag("ColliderBody").collider;
        float start = car.position.z;
        // With no head start item, the tap pays 2000 corn instead: 9000 becomes 7000.
        Scene.Tap(shown[0].gameObject);
        Assert.Equal(7000, PlayerPrefs.GetInt("CornScore"));
        Assert.False(shown[0]);
        // The body collider is off while the car flies. The loop waits, at most 5000 frames, until
        // it is back.
        Assert.False(body.enabled);
        for (int f = 0; f < 5000 && !body.enabled; f++) Host.Frame();
        Assert.InRange(car.position.z - start, 700, 720);
        // With both boosters used, the controller removes itself.
        Assert.False(boosters);

        // With no items, skip scene costs 8000 of the 9000 corn, leaving 1000.
        shown = Boosters(0, 0, 9000, 1).gameObject.GetComponentsInChildren<StartItemBtnBase>();
        Scene.Tap(shown[1].gameObject);
        Assert.Equal(1000, PlayerPrefs.GetInt("CornScore"));
        // 1000 corn cannot pay the 2000 head start, so the tap changes nothing and the button
        // stays.
        Scene.Tap(shown[0].gameObject);
        Assert.Equal(1000, PlayerPrefs.GetInt("CornScore"));
        Assert.True(shown[0]);
        Assert.True(GameObject.FindWithTag("ColliderBody").collider.enabled);
        // Without the third land reached, only head start shows, even with a skip-scene item held.
        Assert.Single(Boosters(1, 1, 9000, 0).gameObject.GetComponentsInChildren<StartItemBtnBase>());
    }

    static GameObject[] Many(string name, int n, Transform parent = null)
    {
        GameObject[] all = new GameObject[n];
        for (int i = 0; i < n; i++) all[i] = Scene.Make(name + i, null, parent);
        return all;
    }

    // The reward banner on the GUI camera.
    static AnimReward Banner()
    {
        GameObject banner = Scene.Make("Banner", null, Scene.Make("GUICamera", "GUICamera").transform);
        AnimReward reward = banner.AddComponent<AnimReward>();
        reward.corntag = Scene.Make("corntag", null, banner.transform);
        reward.distancelog = banner.AddComponent<tk2dTextMesh>();
        reward.fuck = Scene.Make("distance", null, banner.transform);
        return reward;
    }

    // J36: passing a mid-scene: bosses stop, the GUI hides, banner +100 corn; at the car the land turns to the next
    // (night: background, sprites, boss); past it the GUI is back and the skip-scene button shows.
    [Fact]
    public void MidSceneSwitchesLand()
    {
        Track();
        TempValue.nextLandsType = 1;
        TempValue.rewardcount = TempValue.throughMidScene = 0;
        TempValue.isItemsToSwitchScene = TempValue.propused = false;
        PlayerPrefs.SetInt("props_SkipScene", 1);
        PlayerPrefs.SetInt("ThirdThrough", 1);
        Numbers corn = Scene.MakeNumbers("CornScore", "CornScore");
        Car car = Scene.MakeCar();
        Scene.Make("CoverCloudPS", "CoverCloudPS");
        Body(Scene.Make("PigCollider", "PigCollider"), 0);
        GameObject.FindWithTag("Sun").AddComponent<Sun>();
        NightFrost frost = Scene.Moving("NightFrost", "NightFrost").AddComponent<NightFrost>();
        frost.normalFrames = Scene.Frames(2);
        Scene.Moving("GroundPig", "GroundPig").AddComponent<GroundPig>().childObject = Scene.Make("pigChild");
        Scene.Moving("RainCloud", "RainCloud").AddComponent<RainBoss>();
        GamingGUI gui = Scene.Make("GamingGUI", "GamingGUI").AddComponent<GamingGUI>();
        gui.guis = Many("gui", 4, gui.transform);
        Dusk_Tree bg = Scene.MakeBackground();
        SpritesController sprites = Scene.Make("Sprites", "CameraPerspective").AddComponent<SpritesController>();
        sprites.sprites = Many("sprite", 4);
        Banner();
        MidScene mid = Scene.Make("MidScene", "MidScene").AddComponent<MidScene>();
        mid.switchSceneBtn = Scene.Prefab("SwitchSceneBtn");
        // The mid-scene sits at z 50. The camera at 10 enters it, the car at 60 passes it, and the
        // camera at 80 leaves it.
        mid.transform.position = new Vector3(0, 0, 50);
        Host.Frame();
        Camera.main.transform.position = new Vector3(0, 0, 10);
        Host.Frame();
        Assert.True(TempValue.inMidScene);
        Assert.Equal(100, corn.number);
        Assert.Equal(-100, gui.transform.localPosition.y);
        // While in the mid-scene the car's priority max speed is held at 20. It is -1 again once
        // out.
        Assert.Equal(20, car.priority2MaxSpeed);
        car.transform.position = new Vector3(0, 0, 60);
        Host.Frame();
        Assert.Equal(1, TempValue.throughMidScene);
        Assert.Equal("night", bg.child_bg1.renderer.material.mainTexture.name);
        Assert.Equal("nightHills", bg.child_other2[0].renderer.material.mainTexture.name);
        // The sprite at index 1 matches the next land type, 1.
        Assert.Equal(sprites.sprites[1], sprites.currSprite);
        Camera.main.transform.position = new Vector3(0, 0, 80);
        Host.Frame();
        Assert.False(TempValue.inMidScene);
        Assert.Equal(Vector3.zero, gui.guis[1].transform.localPosition);
        Assert.Equal(-1, car.priority2MaxSpeed);
        Assert.NotNull(GameObject.Find("SwitchSceneBtn(Clone)"));
    }

    // J36: distance milestones show a banner and pay corn once (500 m: 50); reaching the record shows its tag.
    [Fact]
    public void DistanceRewards()
    {
        Track();
        PlayerPrefs.SetInt("BestDis", 600);
        Numbers dis = Scene.MakeNumbers("DisScore", "DisScore");
        // The first frame sees 400 m, so the 500 m milestone is crossed in a later frame.
        dis.number = 400;
        RewardInGame rewards = Scene.Make("Rewards").AddComponent<RewardInGame>();
        rewards.rewardlog = Banner();
        rewards.higherdis = Scene.Make("HigherDisTag").AddComponent<HigherDisTag>();
        Host.Frame();
        dis.number = 500;
        Host.Run(0.1f);
        Assert.Equal(50, PlayerPrefs.GetInt("CornScore", 0));
        Assert.Equal("500", rewards.rewardlog.distancelog.text);
        Assert.False(rewards.higherdis.renderer.enabled);
        dis.number = 600;
        Host.Frame();
        Assert.True(rewards.higherdis.renderer.enabled);
        // Passing 600 m shows the record tag but pays no more corn; the 500 m pay stays at 50.
        Assert.Equal(50, PlayerPrefs.GetInt("CornScore", 0));
    }

    // J37: the background tiles leap-frog ahead of the camera; in the night land a wizard comes to the car, then flies
    // off and is gone once far above the background camera; in the rain land a dragonfly falls behind it and is gone.
    [Fact]
    public void BackgroundAndWizard()
    {
        Track();
        TempValue.nextLandsType = 1;
        Dusk_Tree bg = Scene.MakeBackground();
        Scene.Moving("Car", "Player");
        SpritesController sprites = Scene.Make("BgCamera", "CameraPerspective").AddComponent<SpritesController>();
        GameObject wizard = Scene.Prefab("wizard");
        wizard.AddComponent<NightWizard>().animFrames = Scene.Frames(2);
        // Sprites are indexed by land type: the wizard at 1 for night, the dragonfly at 3 for
        // rain.
        sprites.sprites = new[] { null, wizard, null, null };
        sprites.wizardPositions = Many("wizardPlace", 1);
        Camera.main.transform.position = new Vector3(0, 0, 110);
        Host.Run(14.1f);
        // After 14.1 s the first tree tile has been moved ahead to z 200.
        Assert.Equal(200, bg.trees[0].transform.position.z);
        NightWizard flying = Object.FindObjectOfType<NightWizard>();
        Assert.NotNull(flying);
        Host.Run(10f);
        Assert.False(flying);

        // The rain land: a dragonfly that turns to fly ahead drifts slower than the car, so the background camera,
        // at the car's 11 m/s, passes it and it is gone.
        Track();
        TempValue.nextLandsType = 3;
        GameObject bgCamera = Scene.Moving("BgCamera", "CameraPerspective");
        // 11 m/s is the car's speed; the dragonfly drifts slower, so this camera passes it.
        bgCamera.rigidbody.velocity = new Vector3(0, 0, 11);
        sprites = bgCamera.AddComponent<SpritesController>();
        GameObject dragonfly = Scene.Prefab("dragonfly");
        dragonfly.AddComponent<RainDragonfly>().animFrames = Scene.Frames(2);
        sprites.sprites = new[] { null, null, null, dragonfly };
        sprites.dragonflyPositions = Many("dragonflyPlace", 1, bgCamera.transform);
        sprites.dragonflyPositions[0].transform.localPosition = new Vector3(0, 0, 20);
        RainDragonfly ahead = null;
        // The loop waits, at most 6000 frames, for a dragonfly whose forward points toward
        // negative z.
        for (int f = 0; f < 6000 && !ahead; f++)
        {
            Host.Frame();
            ahead = System.Array.Find(Object.FindObjectsOfType<RainDragonfly>(), d => (d.transform.rotation * Vector3.forward).z < 0);
        }
        Assert.NotNull(ahead);
        Host.Run(20f);
        Assert.False(ahead);
    }
}
