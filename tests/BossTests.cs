// The four bosses (J26-J29), the boss warning (J30), the block charge and its cover (J31), and the dispatcher they rest on.
using System.Reflection;
using UnityEngine;
using Xunit;

public class BossTests
{
    static Audio audio;
    static GameObject prefabs;

    // J26: the Sun waits, then tracks from 150 behind, races the car on coming within 32, and wins the run.
    [Fact]
    public void SunTracksRacesAndWins()
    {
        World();
        Chase(Boss<Sun>("Sun").gameObject, 63);
    }

    // J27: the night frost does the same with its own sounds.
    [Fact]
    public void NightFrostTracksRacesAndWins()
    {
        World();
        Chase(Boss<NightFrost>("NightFrost").gameObject, 26);
    }

    // J28: the pig, close behind the car, warns for 4.5 s and then fires a carrot; a carrot hit makes the car stumble hard.
    [Fact]
    public void PigFiresCarrotThatHitsCar()
    {
        Collider body;
        Car car = MakeCar(World(), out body);
        car.rigidbody.velocity = new Vector3(0, 0, MyValues.topSpeedX);
        Scene.Make("hitByCarrotPS", "hitByCarrotPS");
        GroundPig pig = Boss<GroundPig>("GroundPig");
        pig.pigCollider = Scene.Make("PigCollider", "PigCollider");
        pig.pigCollider.AddComponent<BoxCollider>();
        pig.fireTransform = pig.transform;
        pig.warningAndFire_Left = Prefab("WarningAndFire_Left");
        pig.warningAndFire_Left.AddComponent<Rigidbody>().useGravity = false;
        WarningAndFire_Left warning = pig.warningAndFire_Left.AddComponent<WarningAndFire_Left>();
        warning.frames = Frames(1);
        warning.fireTransform = warning.transform;
        warning.carrot = Prefab("carrot");
        warning.carrot.AddComponent<Rigidbody>().useGravity = false;
        Carrot carrotPrefab = warning.carrot.AddComponent<Carrot>();
        carrotPrefab.hitByCarrot = Prefab("HitByCarrot");
        carrotPrefab.hitByCarrot.AddComponent<HitByCarrot>().frames = Frames(3);
        Host.Frame();
        pig.setTrack(true);

        float warned = Until<WarningAndFire_Left>();
        Assert.True(Played(34));
        float fired = Until<Carrot>();
        Assert.InRange(fired - warned, 4.4f, 4.6f);
        Assert.True(Looping(33));
        Host.TriggerEnter(Object.FindObjectOfType<Carrot>().gameObject, body);
        Host.Frame();
        Assert.Equal(MyValues.topSpeedX * 0.5f, car.maxSpeed);
        Assert.True(Played(35));
        Assert.False(Looping(33));
    }

    // J29: lightning strikes a car in the rain cloud's zone, again after 7 s, but not a lightning-rod car;
    // a cover stops the cloud, counts for the achievement, and times out after 10 s.
    [Fact]
    public void RainBossLightningAndCover()
    {
        Collider body;
        Car car = MakeCar(World(), out body);
        PlayerPrefs.SetInt("pushingAchievementEntry0", 16);
        Scene.Make("hitByCarrotPS", "hitByCarrotPS");
        RainBoss rain = Boss<RainBoss>("RainCloud");
        rain.Lightn = Prefab("LightnObj");
        rain.Lightn.AddComponent<BoxCollider>();
        LightnObj bolt = rain.Lightn.AddComponent<LightnObj>();
        bolt.LightnAnim = Frames(1);
        bolt.hitByLightn = Prefab("HitByLightn");
        bolt.hitByLightn.AddComponent<HitByLightn>().frames = Frames(3);
        GameObject zone = rain.childLightnCollider;
        zone.AddComponent<Lightning>();
        Host.Frame();
        rain.setTrack(true);

        Host.TriggerEnter(zone, body);
        Host.Run(0.4f);
        Assert.True(Played(55) && Played(38));
        Host.TriggerEnter(Object.FindObjectOfType<LightnObj>().gameObject, body);
        Host.Frame();
        Assert.Equal(MyValues.topSpeedX * 0.5f, car.maxSpeed);
        Assert.NotNull(Object.FindObjectOfType<HitByLightn>());

        PlayerPrefs.SetInt("CurrentCar", 7);
        Scene.Make("PropertyAppend", "PropertyAppend").AddComponent<PropertyAppend>();
        Host.Run(1f);
        Host.TriggerStay(zone, body);
        Host.Run(0.4f);
        Assert.Null(Object.FindObjectOfType<LightnObj>());
        Host.Run(5.5f);
        Host.TriggerStay(zone, body);
        Host.Run(0.4f);
        Assert.False(Object.FindObjectOfType<LightnObj>().collider.enabled);

        rain.state_set_CloudCovered(true);
        Host.Frame();
        Assert.Equal(0f, rain.rigidbody.velocity.z);
        Assert.Equal(1, PlayerPrefs.GetInt("blockRainCloudTimes", 0));
        Host.Run(9.8f);
        Assert.True(TempValue.bossCovered);
        Host.Run(0.4f);
        Assert.False(TempValue.bossCovered);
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
        warn.warning_sun = Frames(4);
        Hint(cam);
        Host.Run(1f);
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
        Assert.False(Played(11));
    }

    // J31 (with J26's cover and J30's hint): a tap without a charge throws nothing; 90 smokes fill the collector, whose
    // cloud flies to the button as a charge; the hint animates as the Sun comes close; a tap throws the cloud at the Sun,
    // which stops for 10 s and then tracks again, the charge used.
    [Fact]
    public void SmokesFillChargeAndCloudCoversSun()
    {
        World();
        Sun sun = Boss<Sun>("Sun");
        BtnCloud btn = Scene.MakeButton<BtnCloud>("BtnCloud", "BtnCloud");
        btn.transform.position = new Vector3(3, -3, 0);
        btn.cover = Prefab("CoverCloud");
        btn.cover.AddComponent<CoverCloud>();
        Scene.Make("BtnCloudPS", "BtnCloudPS");
        Scene.Make("BtnCloudPosition", "BtnCloudPosition");
        Scene.Make("SmokeEndPosition", "SmokeEndPosition");
        CloudCollector collector = Scene.Make("CloudCollector", "CloudCollector", Scene.Make("GamingGUI").transform).AddComponent<CloudCollector>();
        collector.frames = Frames(2);
        collector.cloud = Prefab("Cloud");
        collector.cloud.AddComponent<Cloud>();
        GameObject smoke = Prefab("Smoke");
        smoke.AddComponent<Smoke>().frames = Frames(2);
        Hint(Camera.main);
        int blocked = TempValue.blockSunTimes;
        Host.Frame();
        sun.setTrack(true);

        Scene.Tap(btn.gameObject);
        Assert.Null(Object.FindObjectOfType<CoverCloud>());
        for (int i = 0; i < MyValues.smokesPerOneCloud; i++) Object.Instantiate(smoke);
        Host.Run(2f);
        Assert.Equal(1, btn.Num_coverCloud);
        Assert.False(Played(11));
        Host.Run(7f);
        Assert.True(Played(11));

        Scene.Tap(btn.gameObject);
        Assert.True(Played(6) && Played(65));
        Assert.Equal(0f, sun.rigidbody.velocity.z);
        Assert.Equal(blocked + 1, TempValue.blockSunTimes);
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
        Collider body;
        Car car = MakeCar(World(), out body);
        Host.Frame();
        MessageDispatcher.Instance().DispatchMessage(0f, 0, 21, (int)CarNormalAccMsgType.stumple, null);
        MessageDispatcher.Instance().DispatchMessage(1f, 0, MsgSender.myCar, (int)CarNormalAccMsgType.stumple, null);
        Host.Run(0.9f);
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);
        Host.Run(0.2f);
        Assert.Equal(MyValues.topSpeedX * 0.8f, car.maxSpeed);
    }

    // The boss of J26/J27 through its land: set to track, racing, then winning.
    static void Chase(GameObject boss, int winLoop)
    {
        Rigidbody body = boss.rigidbody;
        Host.Frame();
        Assert.Equal(0f, body.velocity.z);
        boss.SendMessage("setTrack", true);
        Host.Frame();
        Assert.InRange(boss.transform.position.z, -161f, -159f);
        Assert.Equal(MyValues.topSpeedX + 5, body.velocity.z);
        Host.Run(9f);
        Assert.Equal(MyValues.topSpeedX + 3, body.velocity.z);
        Host.Run(3f);
        Assert.Equal(MyValues.topSpeedX, body.velocity.z);
        boss.SendMessage("setWinState", true);
        Host.Run(1.9f);
        Assert.Equal(30f, body.velocity.z);
        Assert.True(Looping(winLoop));
        Assert.False(TempValue.gameover);
        Host.Run(0.2f);
        Assert.True(TempValue.gameover);
    }

    // A run in the dusk land: the camera, the audio, the covers' target and the player at the origin.
    static GameObject World()
    {
        Scene.Reset();
        prefabs = null;
        TempValue.gameover = TempValue.bossCovered = TempValue.willOver = TempValue.inMidScene = false;
        TempValue.curLandsType = TempValue.dis = TempValue.blockItemCount = 0;
        MyValues.addSpeedX = 0;
        Scene.MakeCamera();
        audio = Scene.MakeAudio();
        Scene.Make("CoverCloudPS", "CoverCloudPS");
        return Scene.Make("Player", "Player");
    }

    // A boss as its prefab holds it: a body without gravity, a child with the collider its covered state hides,
    // one frame for each animation.
    static T Boss<T>(string tag) where T : Component
    {
        GameObject go = Scene.Make(tag, tag);
        go.AddComponent<Rigidbody>().useGravity = false;
        GameObject child = Scene.Make("child", null, go.transform);
        Scene.Make("popper", null, child.transform).AddComponent<BoxCollider>();
        T boss = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(Texture[])) f.SetValue(boss, Frames(1));
            else if (f.Name.StartsWith("child")) f.SetValue(boss, child);
        return boss;
    }

    // The car on the player object: its fly parts, wheels and the whole-car trigger (layer 23) that foes hit.
    static Car MakeCar(GameObject go, out Collider body)
    {
        go.AddComponent<Rigidbody>().useGravity = false;
        Car car = go.AddComponent<Car>();
        car.flyAnim = Scene.Make("flyAnim", null, go.transform);
        car.flyWheelL = Scene.Make("flyWheelL", null, go.transform);
        car.flyWheelR = Scene.Make("flyWheelR", null, go.transform);
        car.carWheelF = Wheel();
        car.carWheelB = Wheel();
        GameObject whole = Scene.Make("CarWhole", "CarWhole", go.transform);
        whole.layer = 23;
        body = whole.AddComponent<BoxCollider>();
        body.isTrigger = true;
        return car;
    }

    static CarWheel Wheel()
    {
        GameObject go = Scene.Make("wheel");
        CarWheel wheel = go.AddComponent<CarWheel>();
        wheel.wheelColider = go.AddComponent<WheelCollider>();
        return wheel;
    }

    // The block button's hint for the dusk land.
    static InterceptBtnAnim Hint(Camera cam)
    {
        InterceptBtnAnim hint = Scene.Make("InterceptBtn").AddComponent<InterceptBtnAnim>();
        hint.mainCamera = cam;
        hint.frames = Frames(6);
        hint.framesPerSecond = 20;
        hint.isShowAnim = true;
        return hint;
    }

    // A prefab: kept under an inactive holder, so that only its clones run.
    static GameObject Prefab(string name)
    {
        if (!prefabs)
        {
            prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
        }
        return Scene.Make(name, null, prefabs.transform);
    }

    static Texture[] Frames(int n)
    {
        Texture[] frames = new Texture[n];
        for (int i = 0; i < n; i++) frames[i] = new Texture2D(1, 1);
        return frames;
    }

    // Frames until an object with T shows up; the time it did.
    static float Until<T>() where T : Object
    {
        for (int i = 0; i < 1000 && !Object.FindObjectOfType<T>(); i++) Host.Frame(0.05f);
        Assert.NotNull(Object.FindObjectOfType<T>());
        return Time.time;
    }

    static bool Played(int id)
    {
        return audio.audio.oneShots.Exists(c => c.name == ((sound_type)id).ToString());
    }

    static bool Looping(int id)
    {
        foreach (AudioSource s in audio.gameObject.GetComponents<AudioSource>())
            if (s.isPlaying && s.clip && s.clip.name == ((sound_type)id).ToString()) return true;
        return false;
    }
}
