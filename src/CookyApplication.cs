/*
 * Game-specific application built on Match3Application, adding crash reporting, a loading panel,
 * local-save cleanup, staged config loading, a loading animation and resume handling. Init
 * configures crash reporting and builds the loading panel before running base.Init. LoadLocalData
 * adjusts saved values, and EnterLoading and OnLoadingSteps add work as loading advances.
 * OnProgressed and DoUpdate move and spin the loading head until m_bLoadingFinished is set.
 * OnApplicationPause does nothing until GlobalVars.InitFinished, then stops or restores music and,
 * on resume, schedules an interstitial ad that reads the wakeUp field.
 */
using System;
using UnityEngine;
using Facebook.Unity;

public class CookyApplication : Match3Application
{
    /// <summary>
    /// Stays empty until a JellyJam resume sets it to "wakeUp". It is then passed to ShowInsertAD
    /// on every later resume.
    /// </summary>
    private string wakeUp = string.Empty;

    public Rect cameraRect;

    public CookyApplication() : base()
    {
    }


    public override void Init()
    {
        // Crash reporting is set up first so that failures in the rest of Init are reported.
        // Errors are auto-reported, and exceptions do not quit the app.
        BuglyAgent.ConfigDebugMode(true);
        BuglyAgent.ConfigDefault(GameEnviroment.Instance.ChannelName, GameEnviroment.Instance.VersionString, null, 0);
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
        BuglyAgent.ConfigAutoQuitApplication(false);
        BuglyAgent.InitWithAppId(GameEnviroment.Instance.BuglyAppId);
        BuglyAgent.EnableExceptionHandler();

        // Ticker 1 times the loading steps logged below.
        Timer.StartTicker(1);
        var tmpRootUI = GameObject.Find("NGUIRootUI");
        Timer.LogTick(1,"Loading Step 1");
        string tmpUIFilePath = @"LoadingPanel";
        UnityEngine.Object tmpLoadingPanelPrefab = Resources.Load("UIPerfab/" + tmpUIFilePath);
        Timer.LogTick(1,"Loading Step 2");
        GameObject tmpLoadingPanel = UnityEngine.Object.Instantiate(tmpLoadingPanelPrefab) as GameObject;
        // The panel is parented under NGUIRootUI, and its local position and scale are reset so it
        // sits at the root's origin at its prefab size.
        tmpLoadingPanel.transform.parent = tmpRootUI.transform;
        tmpLoadingPanel.transform.localPosition = Vector3.zero;
        tmpLoadingPanel.transform.localScale = Vector3.one;
        // Renaming drops the "(Clone)" suffix that Unity adds to instantiated objects.
        tmpLoadingPanel.name = tmpUIFilePath;
        Timer.LogTick(1,"Loading Step 3");
        base.Init();
        if (GameEnviroment.Instance.HoldingBannerInGame)
        {
            var tmpBottom = GameObject.Find("NGUIRootUI/BottomAnchor");
            var tmpBar = UIToolkits.FindChild(tmpBottom.transform, "BannerBar");
            if (tmpBar != null)
            {
                tmpBar.gameObject.SetActive(true);
                UISprite tmpSprite = tmpBar.FindChild<UISprite>("BannerBar");
                // The banner height is 7% of the screen height. For example, 1920 px gives
                // (int)134.4 = 134, and the bar moves down by the same amount.
                tmpSprite.height = (int)(0.07f * Screen.height);
                tmpSprite.transform.LocalPositionY(-0.07f * Screen.height);
            }
        }
     }

    public override void LoadLocalData()
    {
        base.LoadLocalData();
        // Clears the three start-stage item slots on every load, so no pre-stage purchase carries
        // over between sessions.
        for (int i = 0; i < 3; i++)
        {
            GlobalVars.StartStageItem[i] = PurchasedItem.None;
        }
        LocalUser.Current.LukyDrawWithGoldCount = DB.GetInt("LukyDrawWithGoldCount");
        if (DB.GetInt("TimeBag") > 0 && DB.HasKey("TimeBagExpireDate"))
        {
            // The expiry date is stored as DateTime ticks. TimeBag is deleted once the current
            // time reaches or passes that date.
            DateTime tmpExpireDate = new DateTime(DB.GetLong("TimeBagExpireDate"));
            if ((tmpExpireDate - GlobalVars.TimeNow).TotalSeconds <= 0)
            {
                DB.DeleteKey("TimeBag");
            }
        }
        // Records the first time coins dropped below 100. The key is only written while absent, so
        // later loads keep the original time.
        if (DB.GetInt("Coins") < 100 && !DB.HasKey("LowCoinsTime"))
        {
            DB.SetLong("LowCoinsTime",GlobalVars.TimeNow.Ticks);
        }
    }



    public override void EnterLoading()
    {
        base.EnterLoading();
        new CookyHudManager();
        // Only for the DessertCrush skin with a logged-in user whose previous client version is
        // between 1 and 80 inclusive; a version of 0 is excluded.
        if (GameEnviroment.Instance.CurSkin == SkinName.DessertCrush && SocialLoginManager.Instance.HasLogined() && GlobalVars.LastClientVersionNumber<=80 && GlobalVars.LastClientVersionNumber>0)
        {
            SocialLoginManager.Instance.CancelSDKLogin();
        }
    }


    public override void OnLoadingSteps(int step)
    {
        // The base steps run before the game-specific work for the same step.
        base.OnLoadingSteps(step);
        if (step == 1)
        {
            Debug.Log("GA Game Version step 2:"+GameEnviroment.Instance.GAVersion);
            new CookyNotification();
            CapsConfig.Instance.LoadHardScores();
        }
        else if (step == 2)
        {
        }
        else if (step == 3)
        {
        }
        else if (step == 4)
        {
            // Step 4 loads the remaining CapsConfig tables. Hard scores were already loaded at
            // step 1.
            CapsConfig.Instance.LoadBigGridsData();
            CapsConfig.Instance.LoadHardLevel();
            CapsConfig.Instance.LoadGameDifficultys();
            CapsConfig.Instance.LoadLevelMap();
            CapsConfig.Instance.LoadPayScores();
            CapsConfig.Instance.LoadFailedTime();
        }
        else if (step == 5)
        {
        }
        else if (step == 6)
        {
            if (GameEnviroment.Instance.HoldingBannerInGame)
            {
                if (!GlobalVars.Ads.HasBuyRemoveAds)
                {
                    // At step 6 the banner is shown only in banner mode and only if remove-ads has
                    // not been bought.
                    GlobalVars.Ads.ShowBanner();
                }
            }

        }


    }


    protected override void OnProgressed(float progress)
    {

        // The loading head slides along the bar in proportion to LoadingProgress as a percentage.
        // For example, 50 puts it at loadingStartX plus half of loadingBarLength.
        m_loadingHead.transform.LocalPositionX(loadingStartX + LoadingProgress / 100f * loadingBarLength);
    }

    protected override void DoUpdate()
    {
        if (!m_bLoadingFinished)
        {
            float spin = 3000 * Time.realtimeSinceStartup;
            // The angle equals -7.2° per progress point minus 30° per second of real time.
            // Reaching 100 adds two full turns on top of the steady spin.
            m_loadingHead.transform.localRotation = Quaternion.Euler(0f, 0f, (-720.0f * LoadingProgress - spin) / 100.0f);

        }
        else
        {
            // The base update and the riddle update run only after loading has finished.
            base.DoUpdate();
            if (RiddleManager.Singleton != null)
            {
                RiddleManager.Singleton.Update();
            }
        }
    }

    void OnRate()
    {
    }


    void OnPromptForRating()
    {
    }

    public override  void OnApplicationPause(bool bPause)
    {
        if (!GlobalVars.InitFinished)
        {
            // Pause events before initialization are dropped entirely, including the base
            // handling.
            return;
        }
        base.OnApplicationPause(bPause);
        if (bPause)
        {
            if (GlobalVars.UseMusic)
            {
                AudioController.StopMusic();
            }
        }
        else
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                // If the Facebook SDK is not yet initialized, ActivateApp is deferred to the Init
                // callback.
                FB.Init(() =>
            {
                FB.ActivateApp();
            });
            }
            if (GlobalVars.UseMusic)
            {
                // Music is restored by flow: the challenge screen, then the game modes through
                // GameLogic, then a visible comic, and the map music otherwise.
                if (GlobalVars.CurAppFlow == TAppFlow.ChallengeScreen)
                {
                    AudioController.PlayMusic("ChallengeUI");
                }
                else
                {
                    if (GlobalVars.CurAppFlow == TAppFlow.GameMode_Challenge ||
                        GlobalVars.CurAppFlow == TAppFlow.GameMode_Normal ||
                        GlobalVars.CurAppFlow == TAppFlow.GameMode_Riddle)
                    {
                        if (GameLogic.Singleton != null)
                        {
                            GameLogic.Singleton.PlayMusic();
                        }
                    }
                    else if (UIWindowManager.Singleton != null && UIWindowManager.Singleton.IsVisible<UIComic>())
                    {
                        AudioController.PlayMusic("StartComic");
                    }
                    else
                    {
                        AudioController.PlayMusic("MapMusic");
                    }
                }
            }
            if(GameEnviroment.Instance.CurSkin == SkinName.JellyJam)
            {
                wakeUp = "wakeUp";
            }
            // The ad is delayed by 0.5 s after resume.
            Timer.AddDelayFunc(0.5f,()=> {
                if (!GlobalVars.Ads.HasBuyRemoveAds)
                {
					// The RalsaVio banner ignores the stage gates below.
					if (GameEnviroment.Instance.EditorChannel == Channel.RalsaVio)
					{
						GlobalVars.Ads.ShowBanner();
                    }
                    
                    // Skins other than JellyJam skip the ad below stage 25. They also skip it
                    // below stage 40 when the IAP test is on and the user is flagged to hide ads.
                    if( GameEnviroment.Instance.CurSkin!=SkinName.JellyJam)
                    {
                        if(GameEnviroment.Instance.ABTestIncreaseIAP && GlobalVars.CurStageNum< 40 && LocalUser.Current.IAPTest_HideAd)
                        {
                            return;
                        }
                        if(LocalUser.Current.CurStageNum< 25 )
                        {
                            return;
                        }
                    }
                    // The result of ShowInsertAD decides which analytics event is sent, and events
                    // go out only when GA is enabled.
                    if (GlobalVars.Ads.ShowInsertAD(false,wakeUp))
                    {
                            if (GameEnviroment.Instance.EnableGA)
                            {
                                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("Ads:WakeUp");
                            }
                    }
                    else{
                        if (GameEnviroment.Instance.EnableGA)
                        {
                            GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("Ads:WakeUpFailed");
                        }
                    }
                }
            });

        }
    }


}
