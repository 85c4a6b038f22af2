// What a test needs of a scene: a clean engine with its own PlayerPrefs file, and objects made as a scene holds them.
using System;
using System.IO;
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

    // The objects tagged "Audio" and "SingleAudio" that nearly every script plays its sounds through.
    public static Audio MakeAudio()
    {
        GameObject single = Make("SingleAudio", "SingleAudio");
        single.AddComponent<AudioSource>();
        single.AddComponent<AudioSingle>();
        GameObject go = Make("Audio", "Audio");
        go.AddComponent<AudioSource>();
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

    // A player's tap on an object, at the screen point where the first camera shows it.
    public static void Tap(GameObject target)
    {
        Host.Tap(Camera.allCameras[0].WorldToScreenPoint(target.transform.position));
    }
}
