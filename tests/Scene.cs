// What a test needs of a scene: a clean engine with its own PlayerPrefs file, and objects made as a scene holds them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scene
{
    static Scene()
    {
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
        go.AddComponent<Renderer>();
        if (parent != null) go.transform.parent = parent;
        return go;
    }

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

    // How many times the last made Audio played sound id once (kept past a level load).
    public static int Played(int id)
    {
        return sound.oneShots.Count(c => c.name == ((sound_type)id).ToString());
    }

    // A player's tap on an object, at the screen point where the first camera shows it.
    public static void Tap(GameObject target)
    {
        Host.Tap(Camera.allCameras[0].WorldToScreenPoint(target.transform.position));
    }
}
