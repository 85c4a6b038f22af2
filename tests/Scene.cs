// What a test needs of a scene: a clean engine with its own PlayerPrefs file, and objects made as a scene holds them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
    static Scene()
    {
        // Runs before the first use of Scene. Each test process gets its own prefs file, so
        // parallel runs never read each other's saved keys.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "tests-playerprefs-" + Environment.ProcessId + ".txt"));
    }

    public static void Reset()
    {
        Host.Reset();
    }

    // An object with a tag, a renderer (the scripts draw through it) and the given scripts.
    public static GameObject Make(string name, string tag = null, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (tag != null) go.tag = tag;
        // Every object gets a renderer because the scripts switch renderer.enabled and set
        // materials, and the tests read both back.
        go.AddComponent<Renderer>();
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Each MakeAudio overwrites this, so Played only counts sounds on the Audio made most
    /// recently.
    /// </summary>
    static AudioSource sound;   // the last Audio object's source, for Played

    // The objects tagged "Audio" and "SingleAudio" that nearly every script plays its sounds through.
    public static Audio MakeAudio()
    {
        GameObject single = Make("SingleAudio", "SingleAudio");
        single.AddComponent<AudioSource>();
        single.AddComponent<AudioSingle>();
        GameObject go = Make("Audio", "Audio");
        sound = go.AddComponent<AudioSource>();
        return go.AddComponent<Audio>();
    }

    // An orthographic camera looking along +z at the origin, as the game's GUI and main cameras do.
    public static Camera MakeCamera(string tag = "MainCamera")
    {
        GameObject go = new GameObject("Camera");
        go.tag = tag;
        // The camera sits at z -10 and looks along +z, so objects at z 0 are in front of it. Taps
        // are aimed from world positions through this view.
        go.transform.position = new Vector3(0, 0, -10);
        Camera camera = go.AddComponent<Camera>();
        camera.orthographic = true;
        return camera;
    }

    // A button: an object with a box collider that a tap can hit, and its script.
    public static T MakeButton<T>(string name, string tag = null) where T : Component
    {
        GameObject go = Make(name, tag);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    // A body physics moves but nothing pulls down (nothing collides in the stand-in).
    public static GameObject Moving(string name, string tag = null, Transform parent = null)
    {
        GameObject go = Make(name, tag, parent);
        go.AddComponent<Rigidbody>().useGravity = false;
        return go;
    }

    // A prefab: kept under an inactive holder, so that only its clones run.
    public static GameObject Prefab(string name, string tag = null)
    {
        GameObject holder = new GameObject("Prefabs");
        // Children of an inactive object are inactive too, so the prefab's own scripts never
        // start.
        holder.SetActive(false);
        return Make(name, tag, holder.transform);
    }

    // Animation frames: n blank textures.
    public static Texture[] Frames(int n)
    {
        return Enumerable.Range(0, n).Select(i => (Texture)new Texture2D(1, 1)).ToArray();
    }

    // A number display (Numbers, PriceNum) with six digits and the audio source its counting ticks through.
    public static Numbers MakeNumbers(string name, string tag = null, Transform parent = null) { return MakeNumbers<Numbers>(name, tag, parent); }

    public static T MakeNumbers<T>(string name, string tag = null, Transform parent = null) where T : Numbers
    {
        GameObject go = Make(name, tag, parent);
        go.AddComponent<AudioSource>();
        T n = go.AddComponent<T>();
        n.numbersObj = Enumerable.Range(0, 6).Select(i => Make("digit" + i, null, go.transform)).ToArray();
        return n;
    }

    // The car as its prefab holds it, at z on the road: colliders (the whole car on layer 23), straws, driver, fly parts,
    // wheels, shock absorber. Kinematic it stays where put and falls once let go; else it moves without gravity.
    public static Car MakeCar(bool kinematic = false, float z = 0)
    {
        Car car = Moving("Car", "Player").AddComponent<Car>();
        Transform t = car.transform;
        t.position = new Vector3(0, 1, z);
        // One assignment sets both flags. A kinematic car therefore also has gravity, and falls as
        // soon as kinematic is switched off.
        car.rigidbody.useGravity = car.rigidbody.isKinematic = kinematic;
        WheelCollider wheel = Make("WheelCollider", null, t).AddComponent<WheelCollider>();
        wheel.center = new Vector3(0, -0.5f, 0);
        foreach (string tag in new[] { "ColiderBottom", "ColliderChassis", "ColliderBody", "CarWhole" }) Make(tag, tag, t).AddComponent<BoxCollider>();
        t.Find("CarWhole").gameObject.layer = 23;
        foreach (string tag in new[] { "SuperProtect", "StrawFlyAnim", "SmokePosition", "MousePosition" }) Make(tag, tag, t);
        Make("Straw_Anim", "Straw_Anim", t).AddComponent<StrawAnim>().animFrames = new Texture[1];
        CharacterAnima driver = Make("Driver", "Driver", t).AddComponent<CharacterAnima>();
        driver.NormalAnima = driver.HappyAnima = new Texture[1];
        StrawController straws = Make("Straws", null, t).AddComponent<StrawController>();
        straws.straws = Enumerable.Range(0, 6).Select(i => Make("Straw" + i, null, straws.transform).AddComponent<Straw>()).ToArray();
        straws.StrongerStraw = Make("StrongerStraw", null, straws.transform).AddComponent<Straw>();
        straws.strawTomouse = Make("StrawForMouse", "MouseCollider", straws.transform).AddComponent<StrawForMouse>();
        straws.strawTomouse.gameObject.AddComponent<BoxCollider>();
        car.flyAnim = Make("flyAnim", null, t);
        car.flyWheelL = car.flyWheelR = Make("flyWheels", null, t);
        car.carWheelF = Make("CarWheelF", "CarWheelF", t).AddComponent<CarWheel>();
        car.carWheelB = Make("CarWheelB", "CarWheelB", t).AddComponent<CarWheel>();
        car.carWheelF.wheelColider = car.carWheelB.wheelColider = wheel;
        AnimateOnce shock = Make("wheelShock", null, t).AddComponent<AnimateOnce>();
        shock.frames = new Texture[1];
        car.wheelShock = new[] { shock.gameObject };
        return car;
    }

    // A boss as its prefab holds it: a body without gravity, a child with the collider its covered state hides,
    // one frame for each animation.
    public static T MakeBoss<T>(string tag) where T : Component
    {
        GameObject go = Moving(tag, tag);
        GameObject child = Make("child", null, go.transform);
        Make("popper", null, child.transform).AddComponent<BoxCollider>();
        T boss = go.AddComponent<T>();
        // Every public Texture[] field gets one frame and every field named child… gets the child,
        // so any boss type can be built without listing its fields. Other fields keep their
        // defaults.
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(Texture[])) f.SetValue(boss, Frames(1));
            else if (f.Name.StartsWith("child")) f.SetValue(boss, child);
        return boss;
    }

    // The background whose images the run's controller or the land change sets: two tree tiles 100 apart, each with a
    // big image and another, and the image names of the dusk and night lands.
    public static Dusk_Tree MakeBackground()
    {
        Dusk_Tree bg = Make("BackGround", "BackGround").AddComponent<Dusk_Tree>();
        bg.trees = new[] { Make("tree0").AddComponent<tree>(), Make("tree1").AddComponent<tree>() };
        // The second tile sits 100 further along z, matching the spacing of the scene's tiles.
        bg.trees[1].transform.position = new Vector3(0, 0, 100);
        bg.currenttree = bg.trees[0];
        bg.child_bg1 = bg.trees[0].gameObject;
        bg.child_bg2 = bg.trees[1].gameObject;
        bg.child_other1 = new[] { Make("other0", null, bg.trees[0].transform) };
        bg.child_other2 = new[] { Make("other0", null, bg.trees[1].transform) };
        bg.bg_dusk = "Background/dusk";
        bg.other_dusk = "Background/duskHills";
        bg.bg_night = "night";
        bg.other_night = "nightHills";
        return bg;
    }

    // A run in the land of boss T as the game scene holds it: the boss (made first, so that it has started when the
    // camera's controller sets it tracking), the other bosses, the HUD, the background, the camera with its controller,
    // the car at the origin (no wheel drives it here: the game keeps it running at 0.6 of its top speed) and the revive
    // dialog.
    public static OtherOpportunityGUI MakeChase<T>(string bossTag, int land) where T : Component
    {
        Reset();
        TempValue.curLandsType = TempValue.nextLandsType = land;
        TempValue.dis = 0;
        MakeAudio();
        Make("CoverCloudPS", "CoverCloudPS");
        MakeBoss<T>(bossTag);
        foreach (string boss in new[] { "Sun", "NightFrost", "GroundPig", "RainCloud" })
            if (boss != bossTag) Make(boss, boss);
        GameObject hud = Make("GamingGUI", "GamingGUI");
        hud.AddComponent<GamingGUI>().guis = Enumerable.Range(0, 4).Select(i => Make("gui" + i, null, hud.transform)).ToArray();
        MakeBackground();
        MakeCamera().gameObject.AddComponent<controller>();
        MakeCar();
        OtherOpportunityGUI gui = Make("OtherOpportunityGUI").AddComponent<OtherOpportunityGUI>();
        gui.other_ff = MakeNumbers("DisScore", "DisScore").gameObject;
        gui.yumi = Make("yumi", null, gui.transform);
        gui.textImg = Make("textImg", null, gui.transform);
        gui.disImg = Make("disImg", null, gui.transform);
        gui.textLabel = Make("textLabel", null, gui.transform);
        MakeNumbers("price", null, gui.transform);
        return gui;
    }

    // How many times the last made Audio played sound id once (kept past a level load).
    public static int Played(int id)
    {
        // A one-shot is matched by its clip name, which must equal the sound_type name of the id.
        return sound.oneShots.Count(c => c.name == ((sound_type)id).ToString());
    }

    // A player's tap on an object, at the screen point where the first camera shows it.
    public static void Tap(GameObject target)
    {
        // Only the first camera in Camera.allCameras is used, so with several cameras its view
        // decides the screen point.
        Host.Tap(Camera.allCameras[0].WorldToScreenPoint(target.transform.position));
    }
}
