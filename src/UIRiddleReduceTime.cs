/*
 * Popup that shortens the riddle reward countdown, either by spending coins or by watching a
 * rewarded video. OnCreate binds the buttons and labels. OnShow reads the per-video reduction, the
 * remaining time and the coin price. OnUpdate redraws the countdown every frame from the cached
 * end time m_end, and every action that changes the remaining time recomputes m_end so the display
 * follows it. Friend head objects kept in m_frientHead are destroyed on hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRiddleReduceTime : UIWindow {

    private UIButton m_watchVideoBtn;
    private List<GameObject> m_frientHead = new List<GameObject>();
    private List<CloudFriendData> m_listFriendData;
    private int m_cdtime;
    private UILabel m_timeCountDown;
    /// <summary>
    /// This field is static, so it is shared by all instances. OnCreate assigns it only for the
    /// JellyJam skin; otherwise it keeps its existing value. The same key is used for every ad
    /// lookup in this class.
    /// </summary>
    static public string videoId = string.Empty;

    /// <summary>
    /// Local clock time at which the countdown ends, cached so that OnUpdate does not query
    /// RiddleManager every frame.
    /// </summary>
    DateTime m_end;

    public override void OnCreate()
    {
        m_watchVideoBtn = GetChildComponent<UIButton>("WatchVideoBtn");

        AddChildComponentMouseClick("CloseBtn", OnClose);
        AddChildComponentMouseClick("OpenImmediateBtn", OnOpenImmediate);
        AddChildComponentMouseClick("WatchVideoBtn", OnWatchVideo);
        m_timeCountDown = GetChildComponent<UILabel>("OpenBoxTimeTxt");

        if (GameEnviroment.Instance.CurSkin == SkinName.JellyJam)
        {
            videoId = "cdReduce";
        }
    }

    public override void OnShow()
    {
        base.OnShow();

        // Hours removed per watched video, read from ad data under videoId. Both the intro text
        // and ReduceTime use this value.
        m_cdtime = GlobalVars.Ads.GetAdData<int>(videoId, 6, "number");

        m_end = DateTime.Now.AddSeconds(RiddleManager.Singleton.GetCountDownLeftTime());

        m_listFriendData = RiddleManager.Singleton.GetHelpedFriends();

        int immediateGold = RiddleManager.Singleton.GetImmediateOpenGold();
        this.GetChildComponent<UILabel>("UnlockGoldTxt").text = immediateGold.ToString();
        // The localized hint is a format string that receives the coin price as its first
        // argument.
        this.GetChildComponent<UILabel>("UnlockGoldHintTxt").text = string.Format( Localization.Get("UIRiddleUnlockGoldHint"), immediateGold);

        this.GetChildComponent<UILabel>("IntroText0").text = "Watch video to reduce time for " + m_cdtime.ToString() + " hours.";

        // Availability is checked only when the popup is shown, so the button state stays fixed
        // while it is open. OnWatchVideo checks availability again before playing.
        m_watchVideoBtn.isEnabled = GlobalVars.Ads.IsGiftAdAvailable(videoId);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        Int64 day;
        bool isending = false;
        // The day count and ending flag are required out parameters; only the formatted string is
        // displayed.
        string timeleft = StringHelper.GetTimeCountDownString(DateTime.Now, m_end, out day, out isending);
        m_timeCountDown.text = timeleft;
    }

    public override void OnHide()
    {
        base.OnHide();

        // Destroys every stored head object and empties the list, so the next showing starts with
        // none.
        for (int i = 0; i < m_frientHead.Count; ++i)
        {
            GameObject.Destroy(m_frientHead[i]);
        }
        m_frientHead.Clear();
    }

    void OnClose()
    {
        LoginState.Instance.ClosePopUpWindow();
    }
    
    void OnOpenImmediate()
    {
        int immediateGold = RiddleManager.Singleton.GetImmediateOpenGold();
        // When ConsumeCoins returns false, no reward is granted and the player is sent to the coin
        // store instead.
        if (PaymentManager.GetInstance().ConsumeCoins(immediateGold))
        {
            // The statistics slot is four per stage plus the current reward progress. For example,
            // stage 3 with progress 2 gives (3-1)*4+2 = 10.
            int curIndex = ((RiddleManager.Singleton.CurStageNum - 1) * 4);
            curIndex += RiddleManager.Singleton.GetCurrentRewardProgress();
            LocalUser.Current.GameStatistics.OpenBoxUseGold[curIndex] += immediateGold;

            if (GameEnviroment.Instance.EnableGA)
            {
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("Riddle:" + PurchasedItem.Item_OpenRiddle.ToString() + "_Gold");
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Coins", immediateGold, "InRiddle", PurchasedItem.Item_OpenRiddle.ToString());
            }
            // The reward is granted before the popup closes, and m_end is then refreshed from the
            // new remaining time.
            RiddleManager.Singleton.ImmediateGetReward();
            LoginState.Instance.ClosePopUpWindow();
            m_end = DateTime.Now.AddSeconds(RiddleManager.Singleton.GetCountDownLeftTime());
        }
        else
        {
            if (GameEnviroment.Instance.EnableGA)
            {
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("OpenShop:NotEnoughMoney");
            }
            PaymentManager.GetInstance().CartType = "UIRiddle";
            LoginState.Instance.PopUpStoreUI(UIStore.StoreTab.COIN);
        }
    }

    void OnWatchVideo()
    {
        if(GlobalVars.Ads.IsGiftAdAvailable(videoId))
        {
            // The callback passed to ShowGiftAd applies the reduction, refreshes m_end, and closes
            // the popup once no time remains.
            GlobalVars.Ads.ShowGiftAd(() =>
            {
                RiddleManager.Singleton.ReduceTime(m_cdtime);
                m_end = DateTime.Now.AddSeconds(RiddleManager.Singleton.GetCountDownLeftTime());
                if (RiddleManager.Singleton.GetCountDownLeftTime() == 0)
                {
                    LoginState.Instance.ClosePopUpWindow();
                }
                if (GameEnviroment.Instance.EnableGA)
                {
                    GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("Ads:Reduce Riddle Time");
                }
            }, videoId);
        }
    }

    /// <summary>
    /// Fills head slot index from m_listFriendData, or shows a blank placeholder when there are
    /// fewer friends than slots. The Selected mark appears when that friend is in the current
    /// stage's helper set. The slot object at index must already exist in m_frientHead.
    /// </summary>
    private void RefreshHead(int index)
    {
        HashSet<string> helpers = RiddleManager.Singleton.GetRecievedHelpFriends(RiddleManager.Singleton.CurStageNum);

        UILabel name = UIToolkits.FindComponent<UILabel>(m_frientHead[index].transform, "NameLabel");
        SocialHeadTexture head = UIToolkits.FindComponent<SocialHeadTexture>(m_frientHead[index].transform, "SocialHead");
        Transform selected = UIToolkits.FindComponent<Transform>(m_frientHead[index].transform, "Selected");
        
        m_frientHead[index].gameObject.SetActive(true);
        if (index < m_listFriendData.Count)
        {
            head.TryDisplayHead(m_listFriendData[index].HeadUrl);
            name.text = m_listFriendData[index].DisplayName;
            selected.gameObject.SetActive(helpers.Contains(m_listFriendData[index].FriendUserId)); 
        }
        else
        {
            head.BeforeLoadingImg.spriteName = "Headunset";
            head.LoadingImg.gameObject.SetActive(false);
            name.text = string.Empty;
            selected.gameObject.SetActive(false);
        }
    }
}
