// The host's part for the logo start: Unity would load the logo scene; here its objects are made by hand,
// frames are run, and each level is printed as it is loaded. PlayerPrefs last in ./PlayerPrefs.txt
// (or the file UNITY_PLAYERPREFS names), so the first run goes on to "cartoon" and the next to "menu".
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Subscribed before Host.Run so every level load during the run is printed.
        Host.LevelLoaded += level => Console.WriteLine("level loaded: " + level);

        // The logo director and its pictures are one object that NoDestroy keeps across the level load.
        GameObject director = new GameObject("LogoController");
        director.AddComponent<NoDestroy>();
        GameObject logo = Sprite("logo", director);
        GameObject logoBack = Sprite("logoBack", director);
        GameObject logoSweepLight = Sprite("logoSweepLight", director);
        logoSweepLight.AddComponent<LogoSweepLight>();
        // The three pictures are parented and the sweep light has its component before
        // LogoController is added. Its fields are filled before Host.Run, so they are set before
        // any frame runs.
        LogoController logoController = director.AddComponent<LogoController>();
        logoController.logo = logo;
        logoController.logoBack = logoBack;
        logoController.logoSweepLight = logoSweepLight;

        GameObject loading = new GameObject("LoadingLogo");
        LoadingLogo loadingLogo = loading.AddComponent<LoadingLogo>();
        // These pictures get no parent, so they are not under the object that NoDestroy keeps.
        loadingLogo.logoStart = Sprite("logoStart", null);
        loadingLogo.logoBack = Sprite("logoBackSweep", null).AddComponent<SweepLightOrig>();
        loadingLogo.logoMask = Sprite("logoMask", null).AddComponent<SweepLight>();

        Host.Run(10f);
        // Read after the run, so it shows what this run stored.
        Console.WriteLine("fuckfuck = " + PlayerPrefs.GetInt("fuckfuck", 0));
    }

    static GameObject Sprite(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Renderer>();
        // A null parent leaves the object at the scene root.
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }
}
