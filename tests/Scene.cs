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
}
