/*
 * These tests exercise the riddle list, the box speed-up window, the sale pop-up and entering a
 * riddle. Each test saves player data in PlayerPrefs, starts the game with StartGame, taps UI by
 * scene path, and then checks labels, coins, window state and the analytics lines written to the
 * captured console. Data is saved before StartGame so that it is in place during the loading
 * frames.
 */
using System;
using UnityEngine;
using Xunit;

public class WindowTests : TestBase
{
    /// <summary>
    /// SendMessage delivers OnClick as a real click would. GameObject.Find returns null for a wrong
    /// path or an inactive object, so a renamed object fails here with a null reference, not with
    /// an assertion.
    /// </summary>
    private static void Tap(string path)
    {
        GameObject.Find(path).SendMessage("OnClick");
    }

    /// <summary>
    /// This only resolves while the UIRiddleRetry window is active, because the list is found by
    /// its scene path.
    /// </summary>
    private static Transform Row(int index)
    {
        Transform list = GameObject.Find("NGUIRootUI/CenterAnchor/UIRiddleRetry/List").transform;
        return list.GetChild(index);
    }

    /// <summary>A started game whose first riddle's box opens in the given hours, its speed-up window popped.</summary>
    private static void OpenSpeedUp(double hours)
    {
        SaveStagesPassed(8);
        PlayerPrefs.SetString("RiddleProgress", "3");
        // The box's end time is set `hours` from now, so the countdown on riddle 1 is still
        // running when the game starts.
        SaveBoxOpening(1, hours);
        StartGame();
        // Clicking a riddle whose box is still counting down pops the speed-up window instead of
        // entering the riddle.
        RiddleManager.Singleton.OnRiddleStageClick(1);
    }

    [Fact]
    public void RiddleListShowsARowPerRiddleAndPlayHandsTheRiddleOn()
    {
        SaveStagesPassed(8);
        PlayerPrefs.SetString("RiddleProgress", "3,1");
        PlayerPrefs.SetInt("RiddleStar1_1", 3);
        PlayerPrefs.SetInt("RiddleStar1_3", 2);
        StartGame();
        Tap("NGUIRootUI/BottomAnchor/MapUI/RiddleBtn");
        Assert.IsType<UIRiddleRetry>(LoginState.Instance.GetPopUpWindow());
        // Rows are 160 apart, so the third row sits 2 × 160 = 320 below the first.
        Assert.Equal(Row(0).localPosition.y - 320, Row(2).localPosition.y);

        Assert.Equal("1", Row(0).FindChild<UILabel>("NumberId").text);
        // The two saved star counts for riddle 1, 3 and 2, add up to 5 out of a maximum of 9.
        Assert.Equal("5/9", Row(0).FindChild<UILabel>("NumberStar").text);
        Assert.NotNull(Row(0).Find("Riddle/Riddle3(Clone)"));
        FractionNumber progress = Row(1).Find("Riddle/Riddle1(Clone)").FindChild<FractionNumber>("NumberProgress");
        Assert.Equal(new[] { 1, 3 }, new[] { progress.Numerator, progress.Denominator });
        Assert.Equal("Unlocks at level 14", Row(2).Find("Riddle/Riddle0(Clone)").FindChild<UILabel>("UnlockLevelTxt").text);
        // The third row is still locked, so its play button is disabled.
        Assert.False(Row(2).FindChild<UIButton>("PlayBtn").isEnabled);

        // A click on the disabled button must leave the list window open.
        Row(2).FindChild<UIButton>("PlayBtn").gameObject.SendMessage("OnClick");
        Assert.NotNull(LoginState.Instance.GetPopUpWindow());
        Row(0).FindChild<UIButton>("PlayBtn").gameObject.SendMessage("OnClick");
        // Playing the first row closes the list, makes riddle 1 current and starts opening its
        // box.
        Assert.Null(LoginState.Instance.GetPopUpWindow());
        Assert.Equal(1, RiddleManager.Singleton.CurStageNum);
        Assert.Equal(RiddleManager.LevelState.OPENING, RiddleManager.Singleton.GetLevelState(1));
    }

    [Fact]
    public void RiddleListShowsShortStarsAndTicksCountdownsAndStopsScrollingInTheTutorial()
    {
        // Only one star on each passed stage, which is too few for the second riddle.
        PlayerPrefs.SetString("StageStars", "1,1,1,1,1,1,1,1");
        PlayerPrefs.SetString("RiddleProgress", "3,3");
        SaveBoxOpening(1, 1);
        StartGame();
        UIWindowManager.Singleton.GetUIWindow<UIFTUE>().ShowWindow();
        UIRiddleRetry retry = UIWindowManager.Singleton.GetUIWindow<UIRiddleRetry>();
        LoginState.Instance.PopUpWindow(retry);
        // The tutorial window being shown turns off scrolling on the list.
        Assert.False(retry.transform.Find("List").GetComponent<UIScrollView>().enabled);

        Transform stars = Row(1).Find("Riddle/Riddle2(Clone)");
        Assert.Equal("RiddleProgressRedNum", stars.FindChild<FractionNumber>("NumberStar").NumeratorSurName);
        Assert.Equal("Not enough stars", stars.FindChild<UILabel>("UnlockTxt").text);

        TimeNumber time = Row(0).Find("Riddle/Riddle4(Clone)").FindChild<TimeNumber>("NumberTime");
        // A box due in one hour shows 3600 seconds, or 3599 if a second passes before the check.
        Assert.InRange(time.Seconds, 3599, 3600);
        SaveBoxOpening(1, 0.5);
        // The next frame re-reads the new end time, so the countdown drops to about half an hour.
        FrameDriver.Frame();
        Assert.InRange(time.Seconds, 1799, 1800);
    }

    [Fact]
    public void SpeedUpShowsTheCostAndOpensNowForCoins()
    {
        PlayerPrefs.SetInt("Coins", 70);
        OpenSpeedUp(5);
        FrameDriver.Frame();
        const string window = "NGUIRootUI/CenterAnchor/UIRiddleReduceTime/";
        // Five hours left costs 60 coins, which the player's 70 covers.
        Assert.Equal("60", GameObject.Find(window + "UnlockGoldTxt").GetComponent<UILabel>().text);
        Assert.Equal("Open the box now for 60 coins", GameObject.Find(window + "UnlockGoldHintTxt").GetComponent<UILabel>().text);
        Assert.Equal("Watch video to reduce time for 6 hours.", GameObject.Find(window + "IntroText0").GetComponent<UILabel>().text);
        Assert.StartsWith("04:59:5", GameObject.Find(window + "OpenBoxTimeTxt").GetComponent<UILabel>().text);

        Tap(window + "OpenImmediateBtn");
        // The expected balance is the 10 left after paying 60 from 70, plus 100.
        Assert.Equal(10 + 100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(60, LocalUser.Current.GameStatistics.OpenBoxUseGold[0]);
        Assert.Contains("GA: design Riddle:Item_OpenRiddle_Gold", Log.ToString());
        Assert.Contains("GA: resource Sink 60 Coins InRiddle/Item_OpenRiddle", Log.ToString());
        Assert.Null(LoginState.Instance.GetPopUpWindow());
        Assert.Equal(RiddleManager.LevelState.CAN_OPEN, RiddleManager.Singleton.GetLevelState(1));
    }

    [Fact]
    public void SpeedUpWithTooFewCoinsOpensTheCoinStore()
    {
        // Fifty-nine coins is one short of the 60-coin price, so nothing is spent.
        PlayerPrefs.SetInt("Coins", 59);
        OpenSpeedUp(5);
        Tap("NGUIRootUI/CenterAnchor/UIRiddleReduceTime/OpenImmediateBtn");
        Assert.Equal(59, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(UIStore.StoreTab.COIN, Assert.IsType<UIStore>(LoginState.Instance.GetPopUpWindow()).CurTab);
        Assert.Equal("UIRiddle", PaymentManager.GetInstance().CartType);
    }

    [Fact]
    public void WatchingTheAdCutsTheHoursAndClosesWhenNoTimeIsLeft()
    {
        OpenSpeedUp(10);
        Tap("NGUIRootUI/CenterAnchor/UIRiddleReduceTime/WatchVideoBtn");
        // Each video cuts 6 hours, so 10 hours becomes 4.
        Assert.InRange(RiddleManager.Singleton.GetCountDownLeftTime(), 4 * 3600 - 1, 4 * 3600);
        Assert.NotNull(LoginState.Instance.GetPopUpWindow());
        Tap("NGUIRootUI/CenterAnchor/UIRiddleReduceTime/WatchVideoBtn");
        // The second cut of 6 hours from 4 stops at zero, and reaching zero closes the window.
        Assert.Equal(0, RiddleManager.Singleton.GetCountDownLeftTime());
        Assert.Null(LoginState.Instance.GetPopUpWindow());
        Assert.Contains("GA: design Ads:Reduce Riddle Time", Log.ToString());
    }

    [Fact]
    public void SalePopUpSendsEventsAndOpensTheCoinStore()
    {
        StartGame();
        Tap("NGUIRootUI/BottomAnchor/MapUI/SaleBtn");
        Assert.Contains("GA: design ShowSaleActivity", Log.ToString());
        Tap("NGUIRootUI/CenterAnchor/UIActivity/CancelBtn");
        Assert.Null(LoginState.Instance.GetPopUpWindow());

        Tap("NGUIRootUI/BottomAnchor/MapUI/SaleBtn");
        Tap("NGUIRootUI/CenterAnchor/UIActivity/OKBtn");
        Assert.IsType<UIStore>(LoginState.Instance.GetPopUpWindow());
        Assert.Equal("UIActivity", PaymentManager.GetInstance().CartType);
        Assert.Contains("GA: design ShowSaleActivityClick", Log.ToString());
    }

    [Fact]
    public void PlayingARiddleOpensTheRiddleWindows()
    {
        SaveStagesPassed(3);
        StartGame();
        // There is no saved box time here, so the click enters riddle mode directly.
        RiddleManager.Singleton.OnRiddleStageClick(1);
        Assert.Equal(TAppFlow.GameMode_Riddle, GlobalVars.CurAppFlow);
        Assert.True(UIWindowManager.Singleton.IsVisible<UIRiddle>());
        Assert.True(UIWindowManager.Singleton.IsVisible<UIRiddleBottom>());
        UIWindowManager.Singleton.GetUIWindow<UIRiddle>().HideWindow();
        Assert.False(UIWindowManager.Singleton.IsVisible<UIRiddle>());
    }
}
