/*
 * Checks the run: loadout and camera follow, endless lands, distance score and boss rotation,
 * speed states, the shock absorber, jumping and the dash. MakeRun builds the shared run scene:
 * camera, car, HUD numbers, GUI, sprites and a lands controller whose level prefabs each hold one
 * ten-unit land. Drive moves the player to a distance and runs a frame. Each test resets the scene
 * and the TempValue and MyValues fields it relies on, then asserts at times built from Host.Run
 * calls.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
    /// <summary>
    /// Makes a named object with an optional tag and parent, adds T and returns the component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component
    {
        return Scene.Make(name, tag, parent).AddComponent<T>();
    }

    // A land's ground (layer 9) under the car, top at y = 0.
    static void MakeGround()
    {
        // Layer 9 marks ground; a box 4 high centred at y = -2 spans -4 to 0, so its top is at y =
        // 0.
        BoxCollider g = new GameObject("Ground") { layer = 9 }.AddComponent<BoxCollider>();
        g.transform.position = new Vector3(0, -2, 0);
        g.size = new Vector3(10, 4, 1000);
    }

    /// <summary>
    /// A bare box on the given layer; the speed tests use layers 14 and 15.
    /// </summary>
    static Collider Hazard(int layer) { return new GameObject("Hazard") { layer = layer }.AddComponent<BoxCollider>(); }

    static Land MakeLand(GameObject go)
    {
        Land land = go.AddComponent<Land>();
        land.startPosition = Scene.Make("start", null, land.transform).transform;
        land.endPosition = Scene.Make("end", null, land.transform).transform;
        // The end sits 10 units along z from the start, which sets each land's length.
        land.endPosition.localPosition = new Vector3(0, 0, 10);
        return land;
    }

    // Camera, car, HUD numbers, GUI, sprites, lands controller (prefabs lv1..lv8, MidScene), numbers controller.
    static LandsController00 MakeRun()
    {
        Scene.MakeCamera();
        Scene.MakeCar(true);
        foreach (string tag in new[] { "DisScore", "Score" }) Scene.MakeNumbers(tag, tag);
        GamingGUI gui = Add<GamingGUI>("GamingGUI", null, "GamingGUI");
        // Four GUI children; EndlessLands expects gui1 at local y = -50 after the first frame.
        gui.guis = new GameObject[4];
        for (int i = 0; i < 4; i++) gui.guis[i] = Scene.Make("gui" + i, null, gui.transform);
        Add<CameraPerspective>("CameraPerspective", null, "CameraPerspective").gameObject.AddComponent<SpritesController>().sprites = new GameObject[4];
        LandsController00 lands = Add<LandImageController>("LandController", null, "LandController").gameObject.AddComponent<LandsController00>();
        // Two dusk materials; the first one's texture name tells which land image is in use.
        lands.GetComponent<LandImageController>().dusklands = new[] { Scene.Make("m0").renderer.material, Scene.Make("m1").renderer.material };
        lands.firstLandPS = lands.transform;
        lands.firstLands = new[] { MakeLand(Scene.Make("first")) };
        lands.MidScene = MakeLand(Scene.Prefab("MidScene"));
        lands.MidScene.isMidScene = true;
        Land[][] lv = new Land[8][];
        // Prefabs lv1 to lv8, one land each, go into landsLv1 to landsLv8 in order.
        for (int i = 0; i < 8; i++) lv[i] = new[] { MakeLand(Scene.Prefab("lv" + (i + 1))) };
        lands.landsLv1 = lv[0]; lands.landsLv2 = lv[1]; lands.landsLv3 = lv[2]; lands.landsLv4 = lv[3];
        lands.landsLv5 = lv[4]; lands.landsLv6 = lv[5]; lands.landsLv7 = lv[6]; lands.landsLv8 = lv[7];
        Add<NumbersController>("NumbersController");
        return lands;
    }

    static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

    /// <summary>
    /// Puts the player at y = 1 and the given z, then runs one frame so distance and score follow
    /// that position.
    /// </summary>
    static void Drive(float z) { GameObject.FindWithTag("Player").transform.position = new Vector3(0, 1, z); Host.Frame(); }

    // J19: the chosen car, driver and wheels replace the placeholder; stats, boss, speed growth, chest, camera follow.
    [Fact]
    public void RunSetupLoadoutAndCameraFollow()
    {
        Scene.Reset();
        // Car 1, character 2 and wheels 3 are indices into the arrays below; the driver texture
        // asserted later is tex[2].
        PlayerPrefs.SetInt("CurrentCar", 1);
        PlayerPrefs.SetInt("CurrentCharacter", 2);
        PlayerPrefs.SetInt("CurrentWheels", 3);
        TempValue.curLandsType = TempValue.dis = 0;
        Scene.MakeAudio();
        Dusk_Tree bg = Scene.MakeBackground();
        Scene.Make("CoverCloudPS", "CoverCloudPS");
        Sun sun = Scene.Moving("Sun", "Sun").AddComponent<Sun>();
        sun.normalFrames = new Texture[1];
        PropertyAppend property = Add<PropertyAppend>("PropertyAppend", null, "PropertyAppend");
        GameObject placeholder = Scene.Make("Player", "Player");
        Car prefab = Scene.MakeCar(true);
        // Reading renderer.material gives each renderer its own instance; storing that as the
        // shared material lets the driver check read its texture through sharedMaterial.
        foreach (Renderer r in prefab.gameObject.GetComponentsInChildren<Renderer>()) r.sharedMaterial = r.material;
        prefab.transform.parent = Scene.Prefab("prefabs").transform;
        CarController cars = Add<CarController>("CarController");
        cars.position = new Vector3(0, 1, 0);
        // Two entries, so index 1 exists; both are the same prefab.
        cars.cars = new[] { prefab.gameObject, prefab.gameObject };
        Texture[] tex = new Texture[6];
        for (int i = 0; i < 6; i++) tex[i] = (Texture)Resources.Load("tex" + i);
        // One six-texture array serves the drivers, the wheels and both animation sets.
        cars.drivers = cars.wheels = cars.driversAnima03 = cars.driversAnimaS03 = tex;
        Camera cam = Scene.MakeCamera();
        cam.gameObject.AddComponent<controller>();
        Host.Frame();

        Assert.Equal(1, PlayerPrefs.GetInt("PlayGame_Num", 0));
        // The placeholder player must be destroyed on the first frame; a destroyed Unity object
        // compares false.
        Assert.False(placeholder);
        GameObject car = GameObject.FindWithTag("Player");
        Assert.Same(tex[2], GameObject.FindWithTag("Driver").renderer.sharedMaterial.mainTexture);
        // Expected values for this loadout: fly time 1.23, speed growth 1.30, shock count 2.40.
        Assert.Equal(new[] { 1.23f, 1.30f, 2.40f }, new[] { property.append_flytime, property.append_speedgrowth, property.append_shockcount });
        Assert.Equal("dusk", bg.child_bg1.renderer.material.mainTexture.name);
        Assert.True(sun.track);

        TempValue.dis = 1500;
        Host.Run(4f);
        // Worked example: 1500 / 300 * 1.30 = 6.5 extra speed, checked to three decimals.
        Assert.Equal(1500 / 300f * 1.30f, MyValues.addSpeedX, 3);
        Assert.True(TempValue.showChest);
        Assert.InRange(cam.transform.position.x, 28f, 30f);
        Assert.InRange(cam.transform.position.z, 4f, 5.5f);
        CarAngelLock shadow = Add<CarAngelLock>("shadow");
        Host.Frame();
        // The shadow must sit 1.271738 ahead of the car on z after one frame.
        Assert.Equal(car.transform.position.z + 1.271738f, shadow.transform.position.z, 3);
        // Restores the statics that other tests read.
        TempValue.dis = 0;
        MyValues.addSpeedX = 0;
    }

    // J20: lands ahead of the camera (lv6 under 200 m), 5 apart, gone 150 behind; a boss change brings MidScene, then night.
    [Fact]
    public void EndlessLands()
    {
        Scene.Reset();
        LandsController00 lands = MakeRun();
        Material image = lands.GetComponent<LandImageController>().dusklands[0];
        Transform cam = Camera.main.transform;
        Host.Frame();
        Assert.Equal("Dusk_Change", image.mainTexture.name);
        Assert.Equal(-50f, GameObject.Find("gui1").transform.localPosition.y);
        // With the camera at the origin, the first land made is lv6, starting at z = 15.
        cam.position = Vector3.zero;
        Frames(5);
        Land made = lands.currentLand;
        Assert.Equal("lv6(Clone)", made.name);
        Assert.Equal(15f, made.startPosition.position.z, 3);
        // Moves the camera from 10 to 200 in steps of 10, five frames each; lands keep appearing
        // ahead, and the first one is destroyed once far behind.
        for (int z = 10; z <= 200; z += 10)
        {
            cam.position = new Vector3(0, 0, z);
            Frames(5);
        }
        Assert.InRange(lands.currentLand.endPosition.position.z, 220f, 235f);
        Assert.False(made);

        // Reaching 3000 m brings the boss change: the next land is MidScene, nextLandsType becomes
        // 1 and the car's changingSceneAddSpeed equals addSpeedX.
        Drive(3000);
        cam.position = new Vector3(0, 0, 230);
        Frames(5);
        Assert.Equal("MidScene(Clone)", lands.currentLand.name);
        Assert.Equal(1, TempValue.nextLandsType);
        Assert.Equal(MyValues.addSpeedX, GameObject.FindWithTag("Player").GetComponent<Car>().changingSceneAddSpeed);
        // Five more frames move past MidScene to a night land with the night image.
        Frames(5);
        Assert.False(lands.currentLand.isMidScene);
        Assert.Equal(1, TempValue.curLandsType);
        Assert.Equal("Night_FloatLand", image.mainTexture.name);
    }

    // J21: distance, score (13/m + stage bonus) on the digits; every 3000 m the next boss, ThirdThrough, AllThrough.
    [Fact]
    public void DistanceScoreAndBossRotation()
    {
        Scene.Reset();
        LandsController00 lands = MakeRun();
        Numbers score = GameObject.FindWithTag("Score").GetComponent<Numbers>();
        Host.Frame();
        // Each Drive step adds 3000 m and moves nextLandsType on.
        Drive(3000);
        Assert.Equal(3000, GameObject.FindWithTag("DisScore").GetComponent<Numbers>().number);
        Assert.Equal(1, lands.nextLandsType);
        Drive(6000);
        // Worked example: 6000 m * 13 = 78000, plus a 600 bonus, gives 78600.
        Assert.Equal(6000 * 13 + 600, score.number);
        Assert.Equal(0.6f, score.numbersObj[2].renderer.sharedMaterial.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(2, lands.nextLandsType);
        Drive(9000);
        // At 9000 m, ThirdThrough is set and nextLandsType isn't 0; at 12000 m it is 3; at 15000
        // m, AllThrough is set.
        Assert.Equal(1, PlayerPrefs.GetInt("ThirdThrough", 0));
        Assert.NotEqual(0, lands.nextLandsType);
        Drive(12000);
        Assert.Equal(3, lands.nextLandsType);
        Drive(15000);
        Assert.Equal(1, PlayerPrefs.GetInt("AllThrough", 0));
    }

    // J22 (issue 4): stop 1.5+2 s (msg 10), puddle stumble 0.8 for 3 s, big stumble 0.5 for 10 s (msg 12), fall-out.
    // The wheels keep their collider turned 90 degrees about y.
    [Fact]
    public void SpeedStates()
    {
        Scene.Reset();
        Scene.MakeAudio();
        MakeGround();
        Car car = Scene.MakeCar(true);
        GameObject chassis = GameObject.FindWithTag("ColliderChassis");
        chassis.AddComponent<Chassis>();
        Collider body = GameObject.FindWithTag("ColliderBody").collider;
        Host.Frame();
        // After the first frame, the front wheel collider's world rotation about y must be 90
        // degrees.
        Assert.Equal(90f, car.carWheelF.wheelColider.transform.rotation.eulerAngles.y, 1);
        // No delay, sender 0, receiver 4, message 10.
        MessageDispatcher.Instance().DispatchMessage(0, 0, 4, 10, null);
        // At 0.5 s, the speed and forward velocity are 0 and the body collider is off; at 1.7 s,
        // top speed is back; at 3.7 s, the body is on and SuperProtect is hidden.
        Host.Run(0.5f);
        Assert.Equal(0f, car.maxSpeed);
        Assert.Equal(0f, car.rigidbody.velocity.z);
        Assert.False(body.enabled);
        Host.Run(1.2f);
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);
        Host.Run(2f);
        Assert.True(body.enabled);
        Assert.False(GameObject.FindWithTag("SuperProtect").renderer.enabled);

        // A layer-14 hazard holds the speed at 0.8 of top speed at 2.9 s; it is back to top speed
        // by 3.1 s.
        Host.TriggerEnter(chassis, Hazard(14));
        Host.Run(2.9f);
        Assert.Equal(MyValues.topSpeedX * 0.8f, car.maxSpeed);
        Host.Run(0.2f);
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);

        // Message 12 halves top speed, still halved at 9.8 s and restored by 10.2 s.
        MessageDispatcher.Instance().DispatchMessage(0, 0, 4, 12, null);
        Host.Run(9.8f);
        Assert.Equal(MyValues.topSpeedX * 0.5f, car.maxSpeed);
        Host.Run(0.4f);
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);

        // Turning kinematic off lets the car fall; after 1.5 s, y must be between -7 and 2 and the
        // speed 0.
        car.rigidbody.isKinematic = false;
        Host.Run(1.5f);
        Assert.InRange(car.transform.position.y, -7f, 2f);
        Assert.Equal(0f, car.maxSpeed);
    }

    // J22 (issue 8): a bought shock absorber gives 3 uses and takes a wind grass, its shock playing again at its own
    // pace; car 3 ignores puddles.
    [Fact]
    public void ShockAbsorberAndPuddleProofCar()
    {
        Scene.Reset();
        // Two bought absorbers: the first frame must turn one into 3 uses, leaving 1.
        PlayerPrefs.SetInt("props_ShockAbsorber", 2);
        PlayerPrefs.SetInt("CurrentCar", 3);
        Add<PropertyAppend>("PropertyAppend", null, "PropertyAppend");
        Car car = Scene.MakeCar(true);
        GameObject chassis = GameObject.FindWithTag("ColliderChassis");
        chassis.AddComponent<Chassis>();
        Host.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("ShockAbsorberNum", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("props_ShockAbsorber", 0));

        Host.Run(1f);
        // Hazards on layers 14 and 15 together: one use is spent, the wheel shock shows, and car 3
        // keeps top speed.
        Host.TriggerEnter(chassis, Hazard(14));
        Host.TriggerEnter(chassis, Hazard(15));
        Host.Frame();
        Assert.True(car.wheelShock[0].renderer.enabled);
        Host.Run(0.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("ShockAbsorberNum", 0));
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);
    }

    // J23: tap jumps, a second tap jumps in the air, a third does nothing until the wheels are grounded.
    [Fact]
    public void TapToJumpAndDoubleJump()
    {
        Scene.Reset();
        Scene.MakeAudio();
        Scene.MakeCamera();
        MakeGround();
        Car car = Scene.MakeCar(true);
        car.rigidbody.isKinematic = false;
        BtnJump jump = Scene.MakeButton<BtnJump>("BtnJump", "BtnJump");
        jump.transform.position = new Vector3(7, -3, 0);
        Host.Frame();

        Scene.Tap(jump.gameObject);
        // Each accepted tap must leave an upward velocity above 20.
        Assert.True(car.rigidbody.velocity.y > 20f);
        Host.Run(0.5f);
        Scene.Tap(jump.gameObject);
        Assert.True(car.rigidbody.velocity.y > 20f);
        Host.Run(0.5f);
        // A third tap while still airborne must not boost, so the velocity stays under 17.
        Scene.Tap(jump.gameObject);
        Assert.True(car.rigidbody.velocity.y < 17f);
        while (car.transform.position.y > 1f) Host.Frame();
        Scene.Tap(jump.gameObject);
        Assert.True(car.rigidbody.velocity.y > 20f);
    }

    // J24: the dash shows when the mask fills; a tap flies the car 5 s, then it lands, slows, the mask counts again.
    [Fact]
    public void DashWhenMaskFilled()
    {
        Scene.Reset();
        // Clears the mid-scene, start-fly and fill flags left by other tests.
        TempValue.inMidScene = TempValue.inStartFly = TempValue.fillSpeedUp = false;
        Scene.MakeAudio();
        Scene.MakeCamera();
        Car car = Scene.MakeCar(true);
        BtnAcc button = Scene.MakeButton<BtnAcc>("BtnAcc", "BtnAcc");
        button.transform.parent = Scene.Make("AccPanel").transform;
        BtnAccMask mask = Add<BtnAccMask>("AccMask");
        Collider body = GameObject.FindWithTag("ColliderBody").collider;
        int flights = TempValue.flyUsed;
        // At 14.5 s, the button is still at the hide position; by 15.5 s, it has moved.
        Host.Run(14.5f);
        Assert.Equal(MyValues.hidePosition, button.transform.position);
        Host.Run(1f);
        Assert.NotEqual(MyValues.hidePosition, button.transform.position);

        Scene.Tap(button.gameObject);
        // One second into the flight, the fly count is up by one, the collider and gravity are
        // off, the car holds y = 3.5 and the fly animation shows.
        Host.Run(1f);
        Assert.Equal(flights + 1, TempValue.flyUsed);
        Assert.False(body.enabled || car.rigidbody.useGravity);
        Assert.Equal(3.5f, car.transform.position.y, 3);
        Assert.True(car.flyAnim.renderer.enabled);
        // At 5.5 s after the tap, the collider and gravity are back and the animation is hidden; 3
        // s later, top speed holds and the mask is refilling, between 0.01 and 0.3.
        Host.Run(4.5f);
        Assert.True(body.enabled && car.rigidbody.useGravity);
        Assert.False(car.flyAnim.renderer.enabled);
        Host.Run(3f);
        Assert.Equal(MyValues.topSpeedX, car.maxSpeed);
        Assert.InRange(mask.progress, 0.01f, 0.3f);
    }
}
