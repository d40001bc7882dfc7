/*
 * Plays the map scene through StartGame and checks what the first map area shows for the saved
 * progress: stage stars, blockers, riddles, the new stage egg, and which pop-up window opens.
 * Progress is written to PlayerPrefs before StartGame, because the map reads it as it builds.
 * Later steps use FrameDriver to advance frames or seconds, so effects that wait a frame or a
 * delay can be checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : TestBase
{
    /// <summary>
    /// The area is looked up again on each use, so it always reflects the scene as it is now.
    /// </summary>
    private static Transform Area
    {
        get { return GameObject.Find("Map/Map3D/MapArea1").transform; }
    }

    [Fact]
    public void StagePointsShowTheirStarsAndHardStagesTheHardSprite()
    {
        // Stars are listed by stage in order. Stage 4 is a hard stage, so its one-star sprite gets
        // the "_hard" suffix. Stage 5 has no entry and shows zero stars.
        PlayerPrefs.SetString("StageStars", "3,2,1,1");
        StartGame();
        Assert.Equal("MapPointStar3", Area.Find("Stage1/Point").GetComponent<MeshAtlas>().spriteName);
        Assert.Equal("MapPointStar2", Area.Find("Stage2/Point").GetComponent<MeshAtlas>().spriteName);
        Assert.Equal("MapPointStar1_hard", Area.Find("Stage4/Point").GetComponent<MeshAtlas>().spriteName);
        Assert.Equal("MapPointStar0", Area.Find("Stage5/Point").GetComponent<MeshAtlas>().spriteName);
    }

    [Fact]
    public void LockedBlockerHidesItsPointAndPassedBackground()
    {
        // On a fresh save the first blocker is locked, so both its point and its passed background
        // are hidden.
        StartGame();
        Assert.False(Area.Find("Blocker1/Point").gameObject.activeSelf);
        Assert.False(Area.Find("Blocker1Passed").gameObject.activeSelf);
    }

    [Fact]
    public void OpenBlockPassesTheAvailableBlockerAndFlashes()
    {
        // After six passed stages the first blocker is available: its point shows but it is not
        // passed yet. A store window is popped first so the test can check that OpenBlock closes
        // it.
        SaveStagesPassed(6);
        StartGame();
        Assert.True(Area.Find("Blocker1/Point").gameObject.activeSelf);
        Assert.False(Area.Find("Blocker1Passed").gameObject.activeSelf);
        UIStore store = UIWindowManager.Singleton.GetUIWindow<UIStore>();
        LoginState.Instance.PopUpWindow(store);

        // OpenBlock hides the blocker, shows the passed background, saves a key named after stage
        // 6, closes the pop-up and adds a flash under the center anchor.
        MapController.Instance.OpenBlock();
        Assert.False(Area.Find("Blocker1").gameObject.activeSelf);
        Assert.True(Area.Find("Blocker1Passed").gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("BlockerPassed6"));
        Assert.Null(LoginState.Instance.GetPopUpWindow());
        Assert.False(store.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("NGUIRootUI/CenterAnchor/UIFlash"));
    }

    [Fact]
    public void RiddlesShowProgressAndStarsAndTheGuideMarker()
    {
        SaveStagesPassed(8);
        PlayerPrefs.SetString("RiddleProgress", "3,1");
        StartGame();
        Transform riddle1 = Area.Find("RiddleStage1");
        // The star count 24 reaches the 5 that are needed, so the numerator uses the green style.
        // The next test shows the red style for 8 out of 15.
        FractionNumber3D stars = riddle1.Find("Riddle3(Clone)").FindChild<FractionNumber3D>("NumberStar");
        Assert.Equal(new[] { 24, 5 }, new[] { stars.Numerator, stars.Denominator });
        Assert.Equal("RiddleProgressGreenNum", stars.NumeratorSurName);
        FractionNumber3D passed = Area.Find("RiddleStage2/Riddle1(Clone)").FindChild<FractionNumber3D>("NumberPassed");
        Assert.Equal(new[] { 1, 3 }, new[] { passed.Numerator, passed.Denominator });

        // The guide marker starts at the first riddle's local position.
        Transform marker = Area.Find("RiddlePoint");
        Assert.Equal(riddle1.localPosition, marker.localPosition);
        MapController.Instance.RefreshRiddleFTUE(riddle1, -1);
        // The area's children are walked directly here, since Find under a placeholder object
        // would create a missing child rather than return null.
        Assert.DoesNotContain(marker, Enumerable.Range(0, Area.childCount).Select(Area.GetChild));
    }

    [Fact]
    public void RiddlesShortOfStarsShowRedAndOpeningOnesKeepCountingDown()
    {
        // Eight one-star stages give 8 stars against the 15 needed, so the numerator turns red.
        PlayerPrefs.SetString("StageStars", "1,1,1,1,1,1,1,1");
        PlayerPrefs.SetString("RiddleProgress", "3,3");
        SaveBoxOpening(1, 100 / 3600.0);
        StartGame();
        FractionNumber3D stars = Area.Find("RiddleStage2/Riddle2(Clone)").FindChild<FractionNumber3D>("NumberStar");
        Assert.Equal(new[] { 8, 15 }, new[] { stars.Numerator, stars.Denominator });
        Assert.Equal("RiddleProgressRedNum", stars.NumeratorSurName);

        TimeNumber3D time = Area.Find("RiddleStage1/Riddle4(Clone)").FindChild<TimeNumber3D>("NumberTime");
        // The ranges allow for the time that passes during the test.
        Assert.InRange(time.Seconds, 99, 100);
        // Saving 40 seconds as the time left and running one frame moves the shown timer to 40.
        // This shows the timer reads the saved opening time again each frame, instead of counting
        // down from its first value.
        SaveBoxOpening(1, 40 / 3600.0);
        FrameDriver.Frame();
        Assert.InRange(time.Seconds, 39, 40);
    }

    [Fact]
    public void NewStageMovesTheEggThereShowsItNextFrameAndPlaysTheDisplayEffect()
    {
        // The last shown stage is 3, while the progress reaches stage 5, so the egg is placed at
        // Stage5's world position. It stays hidden until the next frame.
        PlayerPrefs.SetInt("MapShownStage", 3);
        SaveStagesPassed(4);
        StartGame();
        Transform egg = GameObject.Find("Map/Map3D").transform.Find("EggEffect(Clone)");
        Assert.Equal(Area.Find("Stage5").position, egg.position);
        Assert.False(egg.gameObject.activeSelf);
        Assert.False(Area.Find("StageHelp").gameObject.activeSelf);
        FrameDriver.Frame();
        Assert.True(egg.gameObject.activeSelf);
        // About half a second later the BoardOut sound plays and the stage help appears. After 2.6
        // seconds more the egg is hidden again.
        FrameDriver.RunSeconds(0.5f);
        Assert.Contains("Audio: play BoardOut", Log.ToString());
        Assert.True(Area.Find("StageHelp").gameObject.activeSelf);
        FrameDriver.RunSeconds(2.6f);
        Assert.False(egg.gameObject.activeSelf);
    }

    [Fact]
    public void AfterGainingStarsAQueuedWindowPops()
    {
        PlayerPrefs.SetInt("MapShownStage", 1);
        SaveStagesPassed(1);
        // Starting two frames in lets the notification arrive while the star-gain flow is still
        // running. Four frames later the queued alert pops and the queue is empty.
        StartGame(frames: 2);
        NotificationManager.Instance.OnNotificationReceived(new NotificationItem { Message = "Hi" });
        FrameDriver.RunFrames(4);
        Assert.IsType<UINoticeAlert>(LoginState.Instance.GetPopUpWindow());
        Assert.Empty(GlobalVars.InMapNeedPopWindowQueue);
    }

    [Fact]
    public void OtherwiseTheGiftBagPopsOncePerMapUI()
    {
        // The daily reward time is set to now, so no daily reward is waiting and the gift bag pops
        // with "Login" as its analytics position.
        PlayerPrefs.SetString("DailyRewardTime", System.DateTime.Now.Ticks.ToString());
        SaveStagesPassed(1);
        StartGame();
        Assert.IsType<UIGift>(LoginState.Instance.GetPopUpWindow());
        Assert.Equal("Login", UIGift.analyticsPosition);
        LoginState.Instance.ClosePopUpWindow();
        // A second check on the same MapUI pops nothing, so the gift bag opens only once.
        GameObject.Find("NGUIRootUI/BottomAnchor/MapUI").GetComponent<CookyMapUI>().CheckPopUpWindow(MapController.MoveFlow.None);
        Assert.Null(LoginState.Instance.GetPopUpWindow());
    }

    [Fact]
    public void NoGiftBagWhileADailyRewardWaits()
    {
        // With no daily reward time saved, a daily reward is waiting and the gift bag stays
        // closed.
        SaveStagesPassed(1);
        StartGame();
        Assert.Null(LoginState.Instance.GetPopUpWindow());
    }
}
