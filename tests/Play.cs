using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from cleared saved values and an empty scene, behind the function-code screen.
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Host.Reset("test");
    }

    protected static T Add<T>(string name = "it") where T : Component => Scenes.Add<T>(name);

    protected static void Seconds(float seconds) => Host.Frames((int)Math.Round(seconds / 0.02f));

    protected static void Near(float expected, float actual, float within = 0.01f) => Assert.InRange(actual, expected - within, expected + within);

    // The menu as found after the tutorial.
    protected static MainMenuController Menu()
    {
        Host.Reset("pdkt2");
        PlayerPrefs.SetInt("isjc", 1);
        var menu = Scenes.Menu();
        Host.Frame();
        return menu;
    }
}
