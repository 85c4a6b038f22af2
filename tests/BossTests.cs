// The four bosses (J26-J29), the boss warning (J30), the block charge and its cover (J31), and the dispatcher they rest on.
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Shared by every test through Looping, and reassigned by World and Chase. This works only
    /// because tests run one at a time.
    /// </summary>
    static Audio audio;

    // J26: the Sun tracks from 150 behind, races the running car on coming within 32, passes it and, the camera turned
    // to it and no corn for a revive, wins the run.
    [Fact]
    public void SunTracksRacesAndWins()
    {
        // The Sun's land is 0. Chase expects sound id 63 to be looping once the Sun has won.
        Chase<Sun>("Sun", 0, 63);
    }

    // J27: the night frost does the same with its own sounds.
    [Fact]
    public void NightFrostTracksRacesAndWins()
    {
        // The night frost's land is 1, and its win loop is sound id 26.
        Chase<NightFrost>("NightFrost", 1, 26);
    }

    // J28: the pig, close behind the car, warns for 4.5 s and then fires a carrot; a carrot hit makes the car stumble hard.
    // Covered, the pig plays its cover frames from the first.
    [Fact]
    public void PigFiresCarrotThatHitsCar()
    {
        Car car = World(true);
        Collider body = GameObject.FindWithTag("CarWhole").collider;
        car.rigidbody.velocity = new Vector3(0, 0, MyValues.topSpeedX);
        Scene.Make("hitByCarrotPS", "hitByCarrotPS");
        GroundPig pig = Scene.MakeBoss<GroundPig>("GroundPig");
        pig.pigCollider = Scene.Make("PigCollider", "PigCollider");
        pig.pigCollider.AddComponent<BoxCollider>();
        pig.fireTransform = pig.transform;
        pig.warningAndFire_Left = Scene.Prefab("WarningAndFire_Left");
        // Without gravity, the spawned warning and carrot keep their height while frames run.
        pig.warningAndFire_Left.AddComponent<Rigidbody>().useGravity = false;
        WarningAndFire_Left warning = pig.warningAndFire_Left.AddComponent<WarningAndFire_Left>();
        warning.frames = Scene.Frames(1);
        warning.fireTransform = warning.transform;
        warning.carrot = Scene.Prefab("carrot");
        warning.carrot.AddComponent<Rigidbody>().useGravity = false;
        Carrot carrotPrefab = warning.carrot.AddComponent<Carrot>();
        carrotPrefab.hitByCarrot = Scene.Prefab("HitByCarrot");
        carrotPrefab.hitByCarrot.AddComponent<HitByCarrot>().frames = Scene.Frames(3);
        pig.normalFrames = Scene.Frames(8);
        pig.coverGroundPigFrames = Scene.Frames(10);
        // One frame first, so every Start has run before tracking begins.
        Host.Frame();
        pig.setTrack(true);

        // Until steps in 0.05 s frames, so each time is off by up to one step. The 4.4 to 4.6
        // window around 4.5 s covers both.
        float warned = Until<WarningAndFire_Left>();
        Assert.True(Scene.Played(34) > 0);
        float fired = Until<Carrot>();
        Assert.InRange(fired - warned, 4.4f, 4.6f);
        // Sound 33 loops while the carrot flies and stops once it hits the car.
        Assert.True(Looping(33));
        Host.TriggerEnter(Object.FindObjectOfType<Carrot>().gameObject, body);
        Host.Frame();
        Assert.Equal(MyValues.topSpeedX * 0.5f, car.maxSpeed);
        Assert.True(Scene.Played(35) > 0);
        Assert.False(Looping(33));

        while (pig.renderer.material.mainTexture == pig.normalFrames[0]) Host.Frame();
        // Before this, the loop above has moved the pig off its first normal frame. Showing cover
        // frame 0 now means the cover animation restarted rather than continuing from the normal
        // index.
        pig.state_set_CloudCovered(true);
        Host.Run(0.1f);
        Assert.Same(pig.coverGroundPigFrames[0], pig.renderer.material.mainTexture);
    }

    // J29: lightning strikes a car in the rain cloud's zone, again after 7 s, but not a lightning-rod car;
    // a cover stops the cloud, counts for the achievement, and times out after 10 s.
    [Fact]
    public void RainBossLightningAndCover()
    {
        Car car = World(true);
        Collider body = GameObject.FindWithTag("CarWhole").collider;
        PlayerPrefs.SetInt("pushingAchievementEntry0", 16);
        Scene.Make("hitByCarrotPS", "hitByCarrotPS");
        RainBoss rain = Scene.MakeBoss<RainBoss>("RainCloud");
        rain.Lightn = Scene.Prefab("LightnObj");
        rain.Lightn.AddComponent<BoxCollider>();
        LightnObj bolt = rain.Lightn.AddComponent<LightnObj>();
        bolt.LightnAnim = Scene.Frames(1);
        bolt.hitByLightn = Scene.Prefab("HitByLightn");
        bolt.hitByLightn.AddComponent<HitByLightn>().frames = Scene.Frames(3);
        GameObject zone = rain.childLightnCollider;
        zone.AddComponent<Lightning>();
        Host.Frame();
        rain.setTrack(true);

        Host.TriggerEnter(zone, body);
        Host.Run(0.4f);
        Assert.True(Scene.Played(55) > 0 && Scene.Played(38) > 0);
        Host.TriggerEnter(Object.FindObjectOfType<LightnObj>().gameObject, body);
        Host.Frame();
        Assert.Equal(MyValues.topSpeedX * 0.5f, car.maxSpeed);
        Assert.NotNull(Object.FindObjectOfType<HitByLightn>());

        // From here the car is car 7 with its properties. Bolts still come, but the following
        // checks show they can no longer hit.
        PlayerPrefs.SetInt("CurrentCar", 7);
        Scene.Make("PropertyAppend", "PropertyAppend").AddComponent<PropertyAppend>();
        Host.Run(1f);
        // This stay comes 1.4 s after the entry, inside the 7 s gap, so no bolt comes.
        Host.TriggerStay(zone, body);
        Host.Run(0.4f);
        Assert.Null(Object.FindObjectOfType<LightnObj>());
        Host.Run(5.5f);
        // This stay comes 7.3 s after the entry, past 7 s, so a bolt comes, but with its collider
        // off.
        Host.TriggerStay(zone, body);
        Host.Run(0.4f);
        Assert.False(Object.FindObjectOfType<LightnObj>().collider.enabled);

        rain.state_set_CloudCovered(true);
        Host.Frame();
        Assert.Equal(0f, rain.rigidbody.velocity.z);
        Assert.Equal(1, PlayerPrefs.GetInt("blockRainCloudTimes", 0));
        // 9.8 s and then 0.4 s straddle the 10 s cover timeout.
        Host.Run(9.8f);
        Assert.True(TempValue.bossCovered);
        Host.Run(0.4f);
        Assert.False(TempValue.bossCovered);
        // Once uncovered, the cloud tracks again at its starting speed.
        Assert.Equal(MyValues.topSpeedX + 5, rain.rigidbody.velocity.z);
    }

    // J30: the warning icon shows by the boss's distance behind the car and loops the warning sound when it is close;
    // the block hint stays still without a charge.
    [Fact]
    public void BossWarningByDistance()
    {
        World();
        Camera cam = Camera.main;
        cam.transform.position = new Vector3(0, 0, 5.5f);
        GameObject sun = Scene.Make("Sun", "Sun");
        BossWarningAnima warn = Scene.Make("BossWarning").AddComponent<BossWarningAnima>();
        warn.maincamera = cam;
        warn.bossWarnF = Scene.Make("bossWarnF");
        warn.warning_sun = Scene.Frames(4);
        Hint(cam);
        Host.Run(1f);
        // The Sun's position is relative to the player at the origin. The icon shows only at 30
        // and 15 behind, and the warning loops only at 15.
        float[] at = { -100f, -30f, -15f, -5f };
        bool[] shown = { false, true, true, false };
        for (int i = 0; i < at.Length; i++)
        {
            sun.transform.position = new Vector3(0, 0, at[i]);
            Host.Frame();
            Assert.Equal(shown[i], warn.renderer.enabled);
            Assert.Equal(i == 2, Looping((int)SoundType.Boss_Sun_Warning));
        }
        Assert.Equal(new Vector3(0.07155862f, 0, 0.1091148f), warn.transform.localScale);
        // Sound 11 comes from the hint, which stays silent while there is no charge.
        Assert.Equal(0, Scene.Played(11));
    }

    // J31 (with J26's cover and J30's hint): a tap without a charge throws nothing; 90 smokes fill the collector, whose
    // cloud flies to the button as a charge; the hint animates as the Sun comes close; a tap throws the cloud at the Sun,
    // which stops for 10 s and then tracks again, the charge used and counted for achievement 24.
    [Fact]
    public void SmokesFillChargeAndCloudCoversSun()
    {
        World();
        Sun sun = Scene.MakeBoss<Sun>("Sun");
        BtnCloud btn = Scene.MakeButton<BtnCloud>("BtnCloud", "BtnCloud");
        btn.transform.position = new Vector3(3, -3, 0);
        btn.cover = Scene.Prefab("CoverCloud");
        btn.cover.AddComponent<CoverCloud>();
        Scene.Make("BtnCloudPS", "BtnCloudPS");
        Scene.Make("BtnCloudPosition", "BtnCloudPosition");
        Scene.Make("SmokeEndPosition", "SmokeEndPosition");
        CloudCollector collector = Scene.Make("CloudCollector", "CloudCollector", Scene.Make("GamingGUI").transform).AddComponent<CloudCollector>();
        collector.frames = Scene.Frames(2);
        collector.cloud = Scene.Prefab("Cloud");
        collector.cloud.AddComponent<Cloud>();
        GameObject smoke = Scene.Prefab("Smoke");
        smoke.AddComponent<Smoke>().frames = Scene.Frames(2);
        Hint(Camera.main);
        // blockSunTimes is not reset by World, so only its change is checked.
        int blocked = TempValue.blockSunTimes;
        Host.Frame();
        sun.setTrack(true);

        // The button holds no charge yet, so the tap must throw nothing.
        Scene.Tap(btn.gameObject);
        Assert.Null(Object.FindObjectOfType<CoverCloud>());
        for (int i = 0; i < MyValues.smokesPerOneCloud; i++) Object.Instantiate(smoke);
        // After 2 s the charge has arrived but the hint is still silent. It waits for the Sun
        // coming close, not for the charge.
        Host.Run(2f);
        Assert.Equal(1, btn.Num_coverCloud);
        Assert.Equal(0, Scene.Played(11));
        Host.Run(7f);
        Assert.True(Scene.Played(11) > 0);

        Scene.Tap(btn.gameObject);
        Assert.True(Scene.Played(6) > 0 && Scene.Played(65) > 0);
        Assert.Equal(0f, sun.rigidbody.velocity.z);
        Assert.Equal(blocked + 1, TempValue.blockSunTimes);
        Assert.Equal(1, PlayerPrefs.GetInt("BlockItemUsedTimes", 0));
        // 9.8 s and then 0.4 s straddle the 10 s stop.
        Host.Run(9.8f);
        Assert.Equal(0f, sun.rigidbody.velocity.z);
        Host.Run(0.4f);
        Assert.Equal(MyValues.topSpeedX + 5, sun.rigidbody.velocity.z);
        Assert.Equal(0, btn.Num_coverCloud);
        Assert.Null(Object.FindObjectOfType<CoverCloud>());
    }

    // Issue 4's dispatcher rules, through the car: a message to an id nobody holds is dropped; a delayed one arrives when due.
    [Fact]
    public void DispatcherDropsUnknownIdsAndDelivers()
    {
        Car car = World(true);
        Host.Frame();
        // Id 21 is held by nobody, so this message is dropped and must not slow the car.
        MessageDispatcher.Instance().DispatchMessage(0f, 0, 21, (int)CarNormalAccMsgType.stumple, null);
        MessageDispatcher.Instance().DispatchMessage(1f, 0, MsgSender.myCar, (int)CarNormalAccMsgType.stumple, null);
        // The 1 s delay is checked on both sides: unchanged at 0.9 s, slowed to 0.8 of top speed
        // at 1.1 s.
        Host.Run(0.9f);
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);
        Host.Run(0.2f);
        Assert.Equal(MyValues.topSpeedX * 0.8f, car.maxSpeed);
    }

    // The boss of J26/J27 in its land, the car running as the game keeps it: tracking, racing, past the car, winning.
    static void Chase<T>(string tag, int land, int winLoop) where T : Component
    {
        Scene.MakeChase<T>(tag, land);
        audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        Transform boss = GameObject.FindWithTag(tag).transform, car = GameObject.FindWithTag("Player").transform;
        Rigidbody body = boss.rigidbody;
        Host.Frame();
        Assert.InRange(boss.position.z, -161f, -159f);
        // The boss's speed steps down: top speed + 5 at the start, + 3 after 15 s, and the car's
        // own speed at 18 s.
        Assert.Equal(MyValues.topSpeedX + 5, body.velocity.z);
        Host.Run(15f);
        Assert.Equal(MyValues.topSpeedX + 3, body.velocity.z);
        Host.Run(3f);
        Assert.Equal(MyValues.topSpeedX, body.velocity.z);
        Assert.True(boss.position.z < car.position.z);
        // The cap of 500 frames keeps the loop finite if the boss never wins.
        for (int i = 0; i < 500 && !TempValue.willOver; i++) Host.Frame();
        Assert.True(Camera.main.transform.position.z - car.position.z > 15);
        // Once past the car, the boss runs at a fixed 30.
        Assert.Equal(30f, body.velocity.z);
        Assert.True(Looping(winLoop));
        // 1.9 s and then 0.2 s bracket the game ending about 2 s after willOver.
        Host.Run(1.9f);
        Assert.False(TempValue.gameover);
        Host.Run(0.2f);
        Assert.True(TempValue.gameover);
    }

    // A run in the dusk land: the camera, the audio, the covers' target and the player: the car, or a stand-in at the origin.
    static Car World(bool car = false)
    {
        Scene.Reset();
        // These statics outlive a test, so each run starts them from known values.
        TempValue.gameover = TempValue.bossCovered = TempValue.willOver = TempValue.inMidScene = false;
        TempValue.curLandsType = TempValue.dis = TempValue.blockItemCount = 0;
        MyValues.addSpeedX = 0;
        Scene.MakeCamera();
        audio = Scene.MakeAudio();
        Scene.Make("CoverCloudPS", "CoverCloudPS");
        if (car) return Scene.MakeCar();
        Scene.Make("Player", "Player");
        return null;
    }

    // The block button's hint for the dusk land.
    static InterceptBtnAnim Hint(Camera cam)
    {
        InterceptBtnAnim hint = Scene.Make("InterceptBtn").AddComponent<InterceptBtnAnim>();
        hint.mainCamera = cam;
        hint.frames = Scene.Frames(6);
        hint.framesPerSecond = 20;
        hint.isShowAnim = true;
        return hint;
    }

    // Frames until an object with T shows up; the time it did.
    static float Until<T>() where T : Object
    {
        // The cap of 1000 frames of 0.05 s gives up after 50 s of game time. The NotNull check
        // then fails.
        for (int i = 0; i < 1000 && !Object.FindObjectOfType<T>(); i++) Host.Frame(0.05f);
        Assert.NotNull(Object.FindObjectOfType<T>());
        return Time.time;
    }

    /// <summary>
    /// True only while some playing source's clip is named as sound_type names this id.
    /// </summary>
    static bool Looping(int id)
    {
        foreach (AudioSource s in audio.gameObject.GetComponents<AudioSource>())
            if (s.isPlaying && s.clip && s.clip.name == ((sound_type)id).ToString()) return true;
        return false;
    }
}
