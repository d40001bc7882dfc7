using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, no saved data and this build's settings, and reads what
/// the game and the stand-ins log.
/// </summary>
public abstract class TestBase
{
    protected readonly StringWriter Log = new StringWriter();

    protected TestBase()
    {
        FrameDriver.Reset();
        PlayerPrefs.DeleteAll();
        GameEnviroment.Instance = new GameEnviroment();
        Console.SetOut(Log);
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
