/*
 * Lists every riddle stage as a row with play buttons that are enabled once the stage is reached.
 * OnCreate clones the first row template once per stage and wires the row's two play buttons.
 * OnShow rebuilds each row through Refresh, which replaces the row's riddle widget with a copy of
 * a state-specific template from Riddles and fills it through RefreshRiddle. Rows in the OPENING
 * state register a timer in m_refreshTime, which OnUpdate updates every frame and OnHide clears.
 * Row indexes are 0-based, while RiddleManager stage numbers are 1-based.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRiddleRetry : UIWindow
{
    private UIScrollView m_list;
    private Transform m_riddles;

    private List<Transform> m_items = new List<Transform>();

    public override void OnCreate()
    {
        base.OnCreate();

        m_list = this.GetChildComponent<UIScrollView>("List");
        m_riddles = this.GetChildComponent<Transform>("Riddles");

        // The existing "Item" child serves as the template and becomes row 0, so no clone is made
        // when i is 0.
        Transform goFirstItem = m_list.transform.Find("Item");
        float firstItemLocalPosY = goFirstItem.localPosition.y;
        m_items.Add(goFirstItem);

        for (int i = 0; i < RiddleManager.Singleton.GetRiddleTotoalCount(); ++i)
        {
            if (i != 0)
            {
                GameObject item = GameObject.Instantiate(goFirstItem.gameObject);
                item.transform.parent = m_list.transform;
                item.transform.localPosition = goFirstItem.localPosition;
                item.transform.localScale = Vector3.one;
                // Rows are spaced 160 units apart going down, so row 2 sits at firstItemLocalPosY
                // - 320.
                item.transform.LocalPositionY(firstItemLocalPosY - i * 160);

                m_items.Add(item.transform);
            }

            UIButton btn = m_items[i].FindChild<UIButton>("PlayBtn");
            UIButton btn2 = m_items[i].FindChild<UIButton>("Play2Btn");
            // A copy of i is captured because a for loop variable is a single variable shared by
            // every lambda. Without the copy, each button would pass the loop's final value.
            int index = i;
            UIToolkits.AddChildComponentMouseClick(btn.gameObject, () => { OnPlayClick(index); });
            UIToolkits.AddChildComponentMouseClick(btn2.gameObject, () => { OnPlayClick(index); });
        }

        AddChildComponentMouseClick("CloseBtn", () => { LoginState.Instance.ClosePopUpWindow(); });
    }

    public override void OnShow()
    {
        base.OnShow();
        // Scrolling is turned off while the UIFTUE window is visible.
        m_list.enabled = !UIWindowManager.Singleton.IsVisible<UIFTUE>();

        for (int i = 0; i < m_items.Count; ++i)
        {
            Refresh(i);
        }
    }

    /// <summary>
    /// Pairs a countdown widget with its 1-based stage number, so OnUpdate can refresh the
    /// remaining seconds.
    /// </summary>
    public struct RefreshTime
    {
        public TimeNumber time;
        public int level;
    }
    private List<RefreshTime> m_refreshTime = new List<RefreshTime>();

    public override void OnHide()
    {
        base.OnHide();

        // Each Refresh that OnShow calls appends entries again, so clearing here limits the list
        // to the rows of the current showing.
        m_refreshTime.Clear();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        for (int i = 0; i < m_refreshTime.Count; ++i)
        {
            m_refreshTime[i].time.SetSecond(RiddleManager.Singleton.GetCountDownLeftTime(m_refreshTime[i].level));
        }
    }

    public void Refresh(int index)
    {
        Transform goItem = m_items[index];
        UIButton btnPlay = goItem.FindChild<UIButton>("PlayBtn");
        UILabel levelId = goItem.FindChild<UILabel>("NumberId");
        UILabel levelStar = goItem.FindChild<UILabel>("NumberStar");
        Transform goRiddle = goItem.FindChild<Transform>("Riddle");

        // Stage numbers passed to RiddleManager are index + 1.
        RiddleManager.LevelState state = RiddleManager.Singleton.GetLevelState(index + 1);

        levelId.text = (index + 1).ToString();
        // Play is enabled for every state except NOT_ARRIVED.
        if (state != RiddleManager.LevelState.NOT_ARRIVED)
        {
            btnPlay.isEnabled = true;
        }
        else
        {
            btnPlay.isEnabled = false;
        }

        int level2, level3, level4;
        RiddleManager.Singleton.GetSubLevelStar(index + 1, out level2, out level3, out level4);
        int star = (level2 + level3 + level4);
        // The maximum is fixed at 9 for the three sub-level star counts. For example, 2, 3 and 1
        // display as "6/9".
        int totalStar = 9;
        levelStar.text = star + "/" + totalStar;

        // The previous state widget is destroyed first. Then the template named "Riddle" plus the
        // state's integer value is copied, activated and filled.
        NGUITools.DestroyChildren(goRiddle);
        Transform tmpRiddle = m_riddles.Find("Riddle" + state.ToInt());
        GameObject goNew = GameObject.Instantiate(tmpRiddle.gameObject);
        goNew.transform.parent = goRiddle;
        goNew.transform.localPosition = Vector3.zero;
        goNew.transform.localScale = Vector3.one;
        goNew.SetActive(true);
        RefreshRiddle(goNew.transform, m_refreshTime, state, index);
    }

    private void OnPlayClick(int index)
    {
        LoginState.Instance.ClosePopUpWindow();

        RiddleManager.Singleton.OnRiddleStageClick(index + 1);
    }

    /// <summary>
    /// Fills a state widget according to its state. CAN_OPEN sets nothing, and only OPENING adds an
    /// entry to refreshTimeList.
    /// </summary>
    public static void RefreshRiddle(Transform riddle, List<RefreshTime> refreshTimeList, RiddleManager.LevelState state, int index)
    {
        switch (state)
        {
            case RiddleManager.LevelState.NOT_ARRIVED:
                {
                    RefreshRiddleNotArrived(riddle, index);
                    break;
                }
            case RiddleManager.LevelState.LOCKED:
                {
                    RefreshRiddleProgress(riddle, index);
                    break;
                }
            case RiddleManager.LevelState.CAN_NOT_OPEN:
                {
                    RefreshRiddleStar(riddle, index);
                    RefreshRiddleCanGet(riddle, false);
                    break;
                }
            case RiddleManager.LevelState.CAN_OPEN:
                {
                    break;
                }
            case RiddleManager.LevelState.OPENING:
                {
                    RefreshRiddleTime(riddle, refreshTimeList, index);
                    break;
                }
        }
    }

    private static void RefreshRiddleNotArrived(Transform riddle, int index)
    {
        UILabel unlockLevel = riddle.FindChild<UILabel>("UnlockLevelTxt");
        // The localized string receives the unlock stage that GetOpenStage returns for this
        // 1-based stage.
        unlockLevel.text = string.Format(Localization.Get("UIRiddleUnlockLevel"), RiddleManager.Singleton.GetOpenStage(index + 1));
    }

    private static void RefreshRiddleProgress(Transform riddle, int index)
    {
        FractionNumber number = riddle.FindChild<FractionNumber>("NumberProgress");
        // Shows the player's stored progress for this stage out of RiddleManager.SubLevelCount.
        number.SetNumber(LocalUser.Current.RiddleProgress[index], RiddleManager.SubLevelCount);
    }

    private static void RefreshRiddleStar(Transform riddle, int index)
    {
        FractionNumber number = riddle.FindChild<FractionNumber>("NumberStar");

        int pStar = LocalUser.Current.TotalStar;
        int tStar = RiddleManager.Singleton.GetTotalStar(index + 1);
        // The numerator is red while the player's total stars are below the stage requirement, for
        // example 40 of 45, and green once they reach it.
        if (pStar < tStar)
        {
            number.NumeratorSurName = "RiddleProgressRedNum";
        }
        else
        {
            number.NumeratorSurName = "RiddleProgressGreenNum";
        }

        number.SetNumber(pStar, tStar);
    }

    private static void RefreshRiddleCanGet(Transform riddle, bool canOpen)
    {
        UILabel unlockLevel = riddle.FindChild<UILabel>("UnlockTxt");
        // canOpen selects between the can-open text and the not-enough-stars text.
        if (canOpen)
        {
            unlockLevel.text = Localization.Get("UIRiddleRetryCanOpen");
        }
        else
        {
            unlockLevel.text = Localization.Get("UIRiddleRetryNotEnoughStar");
        }
    }

    private static void RefreshRiddleTime(Transform riddle, List<RefreshTime> refreshTimeList, int index)
    {
        TimeNumber number = riddle.FindChild<TimeNumber>("NumberTime");
        // Sets the current seconds now and registers the widget, so OnUpdate keeps refreshing it
        // from GetCountDownLeftTime.
        number.SetSecond(RiddleManager.Singleton.GetCountDownLeftTime(index + 1));

        RefreshTime rt;
        rt.level = index + 1;
        rt.time = number;
        refreshTimeList.Add(rt);
    }
}
