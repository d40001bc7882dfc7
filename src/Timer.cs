using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game clock: tickers that log elapsed time, and functions run after a delay from the app's update.
/// </summary>
public static class Timer
{
    private static Dictionary<int, float> s_tickers = new Dictionary<int, float>();
    private static List<KeyValuePair<float, Action>> s_delayFuncs = new List<KeyValuePair<float, Action>>();

    public static float GetSysTimeSinceStartUp()
    {
        return Time.realtimeSinceStartup;
    }

    public static void StartTicker(int id)
    {
        s_tickers[id] = GetSysTimeSinceStartUp();
    }

    public static void LogTick(int id, string msg)
    {
        Debug.Log(msg + " (" + (GetSysTimeSinceStartUp() - s_tickers[id]).ToString("0.000") + " s)");
    }

    public static void AddDelayFunc(float seconds, Action func)
    {
        s_delayFuncs.Add(new KeyValuePair<float, Action>(GetSysTimeSinceStartUp() + seconds, func));
    }

    /// <summary>
    /// Runs the delayed functions that are due.
    /// </summary>
    public static void Update()
    {
        float now = GetSysTimeSinceStartUp();
        List<KeyValuePair<float, Action>> due = s_delayFuncs.FindAll(f => f.Key <= now);
        s_delayFuncs.RemoveAll(f => f.Key <= now);
        foreach (var f in due)
        {
            f.Value();
        }
    }
}
