using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, no saved data, this build's settings and the invariant
/// culture, and reads what the game and the stand-ins log.
/// </summary>
public abstract class TestBase
{
    protected readonly StringWriter Log = new StringWriter();

    protected TestBase()
    {
        FrameDriver.Reset();
        PlayerPrefs.DeleteAll();
        GameEnviroment.Instance = new GameEnviroment();
        GlobalVars.InitFinished = false;
        GlobalVars.CurAppFlow = TAppFlow.Map;
        GlobalVars.InMapNeedPopWindowQueue.Clear();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.SetOut(Log);
    }

    /// <summary>The host's scene (as the example builds it) with the launcher, run for the frames that loading takes.</summary>
    protected static void StartGame(bool withBannerBar = false, int frames = 6)
    {
        GameObject root = new GameObject("NGUIRootUI");
        GameObject bottom = new GameObject("BottomAnchor");
        bottom.transform.parent = root.transform;
        new GameObject("CenterAnchor").transform.parent = root.transform;
        if (withBannerBar)
        {
            GameObject bar = new GameObject("BannerBar");
            bar.transform.parent = bottom.transform;
            bar.SetActive(false);
            GameObject barSprite = new GameObject("BannerBar");
            barSprite.transform.parent = bar.transform;
            barSprite.AddComponent<UISprite>();
        }
        new GameObject("AppLauncher").AddComponent<CookyAppLaucher>();
        FrameDriver.RunFrames(frames);
    }

    /// <summary>Player data of someone who has reached the given stage, three stars on each stage before it.</summary>
    protected static void SaveStagesPassed(int stages)
    {
        PlayerPrefs.SetString("StageStars", string.Join(",", System.Linq.Enumerable.Repeat(3, stages)));
    }

    /// <summary>Player data of a riddle whose box is opening, done in the given hours.</summary>
    protected static void SaveBoxOpening(int riddle, double hours)
    {
        PlayerPrefs.SetString("RiddleBoxEnd" + riddle, DateTime.Now.AddHours(hours).Ticks.ToString());
    }

    /// <summary>A GameObject with T on it, set up and then run for one frame.</summary>
    protected static T Run<T>(Action<T> setUp, params Type[] others) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.AddComponent<UILabel>();
        go.AddComponent<UISprite>();
        T t = go.AddComponent<T>();
        setUp(t);
        FrameDriver.Frame();
        return t;
    }
}
