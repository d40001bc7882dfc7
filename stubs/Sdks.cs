// Stand-ins for the SDKs the game calls: Facebook's FB (sign-in service), BuglyAgent (crash
// reporting), GameAnalytics' GA_Wrapper (analytics), AudioController (the audio toolkit's static
// API) and AdNetwork (the ad network behind the game's AdsAdapter). Each logs what it is asked to
// do; none reaches a service.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            Debug.Log("FB: Init");
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("FB: ActivateApp");
        }
    }
}

public enum LogSeverity
{
    LogError,
}

public sealed class BuglyAgent
{
    public static bool DebugMode, AutoQuitApplication, ExceptionHandlerEnabled;
    public static string Channel, Version, User, AppId;
    public static long Delay;
    public static LogSeverity AutoReportLogLevel;

    public static void ConfigDebugMode(bool enable) { DebugMode = enable; }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
        User = user;
        Delay = delay;
    }

    public static void ConfigAutoReportLogLevel(LogSeverity level) { AutoReportLogLevel = level; }

    public static void ConfigAutoQuitApplication(bool autoQuit) { AutoQuitApplication = autoQuit; }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
        Debug.Log("Bugly: init " + appId + " channel " + Channel + " version " + Version);
    }

    public static void EnableExceptionHandler() { ExceptionHandlerEnabled = true; }
}

namespace GameAnalyticsSDK
{
    public enum GAResourceFlowType
    {
        Sink,
    }
}

namespace GameAnalyticsSDK.Wrapper
{
    public class GA_Wrapper
    {
        public static void AddDesignEvent(string eventName)
        {
            Debug.Log("GA: design " + eventName);
        }

        public static void AddResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Debug.Log("GA: resource " + flowType + " " + amount + " " + currency + " " + itemType + "/" + itemId);
        }
    }
}

public class AudioController
{
    public static void Play(string name) { Debug.Log("Audio: play " + name); }

    public static void PlayMusic(string name) { Debug.Log("Audio: music " + name); }

    public static void StopMusic() { Debug.Log("Audio: music stopped"); }
}

/// <summary>The ad network: it always has an ad ready and reports each ad watched at once.</summary>
public static class AdNetwork
{
    public static void ShowBanner() { Debug.Log("Ads: banner"); }

    public static bool ShowInterstitial(string tag)
    {
        Debug.Log("Ads: interstitial " + tag);
        return true;
    }

    public static bool IsRewardedVideoReady(string placement) { return true; }

    public static void ShowRewardedVideo(string placement, Action onWatched)
    {
        Debug.Log("Ads: rewarded video " + placement);
        onWatched();
    }
}
