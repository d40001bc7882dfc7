/*
 * Checks what CookyApplication does on pause and resume: stopping music, and on resume choosing
 * music by the current flow, logging app activation and showing a delayed wake-up ad. Effects are
 * read from the shared Log text. Some of them come only after FrameDriver has run past a
 * half-second delay.
 */
using UnityEngine;
using Xunit;

public class PauseTests : TestBase
{
    [Fact]
    public void PauseBeforeInitFinishedDoesNothing()
    {
        // The application here has not been started, and its pause logs no audio.
        new CookyApplication().OnApplicationPause(true);
        Assert.DoesNotContain("Audio", Log.ToString());
    }

    [Fact]
    public void PauseStopsMusicAndResumeActivatesAppAndPlaysMapMusic()
    {
        StartGame();
        FrameDriver.Pause(true);
        Assert.Contains("Audio: music stopped", Log.ToString());
        FrameDriver.Pause(false);
        FrameDriver.RunSeconds(0.6f);
        Assert.Contains("FB: ActivateApp", Log.ToString());
        Assert.Contains("Audio: music MapMusic", Log.ToString());
        // With the default skin and stage, no wake-up interstitial is shown.
        Assert.DoesNotContain("interstitial", Log.ToString());
    }

    [Fact]
    public void ResumeMusicFollowsTheFlow()
    {
        StartGame();
        // On resume the music follows CurAppFlow: the challenge screen plays its own track, the
        // map with the comic window open plays StartComic, and riddle mode does not play map music
        // even after the delay.
        GlobalVars.CurAppFlow = TAppFlow.ChallengeScreen;
        FrameDriver.Pause(false);
        Assert.Contains("Audio: music ChallengeUI", Log.ToString());

        GlobalVars.CurAppFlow = TAppFlow.Map;
        UIWindowManager.Singleton.GetUIWindow<UIComic>().ShowWindow();
        FrameDriver.Pause(false);
        Assert.Contains("Audio: music StartComic", Log.ToString());

        GlobalVars.CurAppFlow = TAppFlow.GameMode_Riddle;
        FrameDriver.Pause(false);
        FrameDriver.RunSeconds(0.6f);
        Assert.DoesNotContain("MapMusic", Log.ToString());
    }

    [Theory]
    [InlineData(25, SkinName.CookyComes, false, false, true)]
    [InlineData(24, SkinName.CookyComes, false, false, false)]
    [InlineData(25, SkinName.CookyComes, true, false, false)]
    [InlineData(30, SkinName.CookyComes, false, true, false)]
    [InlineData(1, SkinName.JellyJam, false, false, true)]
    public void WakeUpInterstitialShowsHalfASecondAfterResume(int stage, SkinName skin, bool removeAds, bool iapTestHideAd, bool shown)
    {
        GameEnviroment.Instance.CurSkin = skin;
        GameEnviroment.Instance.ABTestIncreaseIAP = iapTestHideAd;
        SaveStagesPassed(stage - 1);
        PlayerPrefs.SetInt("RemoveAds", removeAds ? 1 : 0);
        PlayerPrefs.SetInt("IAPTest_HideAd", iapTestHideAd ? 1 : 0);
        StartGame();
        FrameDriver.Pause(false);
        // Nothing shows at 0.4 seconds and the result is known by 0.6 seconds, so the ad comes
        // between these two times.
        FrameDriver.RunSeconds(0.4f);
        Assert.DoesNotContain("interstitial", Log.ToString());
        FrameDriver.RunSeconds(0.2f);
        Assert.Equal(shown, Log.ToString().Contains("GA: design Ads:WakeUp"));
        Assert.Equal(shown, Log.ToString().Contains("Ads: interstitial " + (skin == SkinName.JellyJam ? "wakeUp" : "")));
    }

    [Fact]
    public void RalsaVioShowsTheBannerOnResume()
    {
        // On the RalsaVio channel, with the in-game banner not held, resuming shows the banner.
        GameEnviroment.Instance.EditorChannel = Channel.RalsaVio;
        GameEnviroment.Instance.HoldingBannerInGame = false;
        StartGame();
        FrameDriver.Pause(false);
        FrameDriver.RunSeconds(0.6f);
        Assert.Contains("Ads: banner", Log.ToString());
    }
}
