/*
 * Checks game start-up: the crash reporter settings, the loading panel and banner bar, the loading
 * steps run one per frame, local data loading, the old-version logout for DessertCrush, and how
 * notifications are received. StartGame goes all the way through to the map. The LoadLocalData and
 * EnterLoading cases call CookyApplication directly, after writing PlayerPrefs, so each step can
 * be checked alone.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests : TestBase
{
    [Fact]
    public void StartConfiguresReportingShowsLoadingAndOpensTheMap()
    {
        // The banner height 134 and its y of -134.4 below depend on this screen height of 1920.
        Screen.height = 1920;
        StartGame(withBannerBar: true);
        Assert.IsType<CookyApplication>(BaseApplication.BaseSingleton);
        // The crash reporter gets the channel, the client version string (the same 773172 as in
        // the config tests) and an empty app id.
        Assert.Equal(new[] { "GooglePlay", "773172", "" }, new[] { BuglyAgent.Channel, BuglyAgent.Version, BuglyAgent.AppId });
        Assert.Equal(LogSeverity.LogError, BuglyAgent.AutoReportLogLevel);

        Transform panel = GameObject.Find("NGUIRootUI").transform.Find("LoadingPanel");
        Assert.Equal(Vector3.one, panel.localScale);
        Assert.False(panel.gameObject.activeSelf);
        UISprite banner = GameObject.Find("NGUIRootUI/BottomAnchor/BannerBar/BannerBar").GetComponent<UISprite>();
        Assert.Equal(134, banner.height);
        Assert.Equal(-134.4f, banner.transform.localPosition.y, 3);

        Assert.True(GlobalVars.InitFinished);
        Assert.Contains("Ads: banner", Log.ToString());
        Assert.IsType<LoginState>(BaseApplication.BaseSingleton.mCurGameState);
        Assert.Equal(TAppFlow.Map, GlobalVars.CurAppFlow);
    }

    [Fact]
    public void LoadingRunsOneStepAFrameMovingAndTurningTheHead()
    {
        // After three frames loading is at 50 percent. At 50 percent the head's z angle is (-36000
        // - 3000t) / 100, that is -360 minus 30 degrees for each second since start-up. Three
        // frames more finish the start-up.
        StartGame(frames: 3);
        var app = (Match3Application)BaseApplication.BaseSingleton;
        Assert.Equal(50f, app.LoadingProgress);
        Transform head = GameObject.Find("NGUIRootUI/LoadingPanel/LoadingHead").transform;
        Assert.Equal(250f, head.localPosition.x, 3);
        Assert.Equal((-720f * 50 - 3000 * Time.realtimeSinceStartup) / 100f, head.localRotation.eulerAngles.z, 3);
        Assert.False(GlobalVars.InitFinished);
        FrameDriver.RunFrames(3);
        Assert.True(GlobalVars.InitFinished);
    }

    [Fact]
    public void NoBannerWhenRemoveAdsIsBought()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        StartGame();
        Assert.True(GlobalVars.InitFinished);
        Assert.DoesNotContain("Ads: banner", Log.ToString());
    }

    [Fact]
    public void LocalDataClearsItemsExpiresTimeBagAndNotesLowCoins()
    {
        GlobalVars.StartStageItem[1] = PurchasedItem.Item_OpenRiddle;
        PlayerPrefs.SetInt("LukyDrawWithGoldCount", 3);
        PlayerPrefs.SetInt("TimeBag", 1);
        PlayerPrefs.SetString("TimeBagExpireDate", DateTime.Now.AddMinutes(-1).Ticks.ToString());
        PlayerPrefs.SetInt("Coins", 99);
        new CookyApplication().LoadLocalData();
        // Loading local data clears the start-stage items and reads the lucky draw count into
        // LocalUser.
        Assert.Equal(PurchasedItem.None, GlobalVars.StartStageItem[1]);
        Assert.Equal(3, LocalUser.Current.LukyDrawWithGoldCount);
        // The time bag has expired, so its flag is deleted while its expiry date is kept.
        Assert.False(PlayerPrefs.HasKey("TimeBag"));
        Assert.True(PlayerPrefs.HasKey("TimeBagExpireDate"));
        string lowCoins = PlayerPrefs.GetString("LowCoinsTime");
        // 99 coins count as low, so LowCoinsTime is set to the current time.
        // NoLowCoinsTimeWithEnoughCoins shows that 100 coins are not low.
        Assert.Equal(GlobalVars.TimeNow.Ticks.ToString(), lowCoins);

        PlayerPrefs.SetInt("TimeBag", 1);
        PlayerPrefs.SetString("TimeBagExpireDate", DateTime.Now.AddHours(1).Ticks.ToString());
        new CookyApplication().LoadLocalData();
        Assert.True(PlayerPrefs.HasKey("TimeBag"));
        // A time bag that has not expired is kept. The low-coins time is not written again even
        // though the coins are still 99.
        Assert.Equal(lowCoins, PlayerPrefs.GetString("LowCoinsTime"));
    }

    [Fact]
    public void NoLowCoinsTimeWithEnoughCoins()
    {
        PlayerPrefs.SetInt("Coins", 100);
        new CookyApplication().LoadLocalData();
        Assert.False(PlayerPrefs.HasKey("LowCoinsTime"));
    }

    [Theory]
    [InlineData(80, true)]
    [InlineData(1, true)]
    [InlineData(81, false)]
    [InlineData(0, false)]
    public void EnteringLoadingMakesTheHudAndLogsOutOldDessertCrushPlayers(int lastVersion, bool loggedOut)
    {
        GameEnviroment.Instance.CurSkin = SkinName.DessertCrush;
        PlayerPrefs.SetInt("ClientVersion", lastVersion);
        PlayerPrefs.SetString("SocialUserId", "u1");
        var app = new CookyApplication();
        app.LoadLocalData();
        app.EnterLoading();
        Assert.NotNull(CookyHudManager.Instance);
        Assert.Equal(loggedOut, !SocialLoginManager.Instance.HasLogined());
    }

    [Fact]
    public void OtherSkinsStayLoggedIn()
    {
        // Under the skin TestBase leaves, an old version of 50 keeps the login.
        PlayerPrefs.SetInt("ClientVersion", 50);
        PlayerPrefs.SetString("SocialUserId", "u1");
        var app = new CookyApplication();
        app.LoadLocalData();
        app.EnterLoading();
        Assert.True(SocialLoginManager.Instance.HasLogined());
    }

    [Fact]
    public void ReceivedNotificationIsSetOnTheNoticeAlertAndQueued()
    {
        StartGame();
        // After start the notification manager is a CookyNotification.
        Assert.IsType<CookyNotification>(NotificationManager.Instance);
        var item = new NotificationItem { Message = "Lives are full" };
        NotificationManager.Instance.OnNotificationReceived(item);
        UINoticeAlert alert = UIWindowManager.Singleton.GetUIWindow<UINoticeAlert>();
        Assert.Same(item, alert.PushItem);
        // The alert is only queued here, not shown. AfterGainingStarsAQueuedWindowPops in the map
        // tests shows it popping once frames run.
        Assert.Same(alert, GlobalVars.InMapNeedPopWindowQueue.Peek());
    }
}
