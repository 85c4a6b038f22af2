/*
 * Runs the logo scene twice through RunLogo, which builds the logo director and the loading logo,
 * records each level the host loads during six seconds, then unhooks its recorder and checks the
 * director is gone. The first pass starts with no app instance. The second keeps the instance the
 * first one made, so that instance must still be the one held.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LogoTests
{
    // J01: the logo starts the SDK once and loads "start", then the cartoon on the first run (and remembers it), the
    // menu afterwards.
    [Fact]
    public void LogoStartRoutesFirstRunToCartoonThenToMenu()
    {
        Scene.Reset();
        MyApp.myApp = null;
        Assert.Equal(new[] { "start", "cartoon" }, RunLogo());
        Assert.Equal(5, PlayerPrefs.GetInt("fuckfuck", 0));
        MyApp app = MyApp.myApp;
        Assert.NotNull(app);

        // The key is set to 5 again after the reset, so the second pass runs as a later launch
        // whatever the reset kept.
        Host.Reset();
        PlayerPrefs.SetInt("fuckfuck", 5);
        Assert.Equal(new[] { "start", "menu" }, RunLogo());
        Assert.Same(app, MyApp.myApp);
    }

    static List<string> RunLogo()
    {
        List<string> levels = new List<string>();
        System.Action<string> record = levels.Add;
        Host.LevelLoaded += record;
        GameObject director = Scene.Make("LogoController");
        director.AddComponent<NoDestroy>();
        LogoController logo = director.AddComponent<LogoController>();
        logo.logo = Scene.Make("logo", null, director.transform);
        logo.logoBack = Scene.Make("logoBack", null, director.transform);
        logo.logoSweepLight = Scene.Make("logoSweepLight", null, director.transform);
        logo.logoSweepLight.AddComponent<LogoSweepLight>();
        LoadingLogo loading = Scene.Make("LoadingLogo").AddComponent<LoadingLogo>();
        loading.logoStart = Scene.Make("logoStart");
        loading.logoBack = Scene.Make("logoBack").AddComponent<SweepLightOrig>();
        loading.logoMask = Scene.Make("logoMask").AddComponent<SweepLight>();
        Host.Run(6f);
        // Unsubscribed once the run ends, so loads in a later call never land in this list.
        Host.LevelLoaded -= record;
        // A destroyed object compares as false, so this checks the director was removed during the
        // run even though it carries NoDestroy.
        Assert.False(director);
        return levels;
    }
}
