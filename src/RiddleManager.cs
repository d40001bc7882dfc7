using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Riddles: each arrives at a main stage, unlocks once its three sub-levels are passed, and then
/// has a box that opens with enough stars after a countdown.
/// </summary>
public class RiddleManager
{
    /// <summary>
    /// The values name the riddle prefabs ("Riddle" + value).
    /// </summary>
    public enum LevelState
    {
        NOT_ARRIVED,
        LOCKED,
        CAN_NOT_OPEN,
        CAN_OPEN,
        OPENING,
    }

    public const int SubLevelCount = 3;

    public static RiddleManager Singleton { get; private set; }

    /// <summary>
    /// The current riddle, from 1.
    /// </summary>
    public int CurStageNum = 1;

    private List<RiddleRuleData> m_rules;

    public RiddleManager()
    {
        Singleton = this;
        m_rules = RiddleRuleData.LoadAll();
    }

    public int GetRiddleTotoalCount()
    {
        return m_rules.Count;
    }

    public int GetOpenStage(int level)
    {
        return m_rules[level - 1].OpenStage;
    }

    /// <summary>
    /// Stars the player needs to open the riddle's box.
    /// </summary>
    public int GetTotalStar(int level)
    {
        return m_rules[level - 1].TotalStar;
    }

    public RiddleRuleData GetCurrentRuleData()
    {
        return m_rules[CurStageNum - 1];
    }

    public int GetImmediateOpenGold()
    {
        return GetCurrentRuleData().ImmediateOpenGold;
    }

    public LevelState GetLevelState(int level)
    {
        if (LocalUser.Current.StageAvailableCount < GetOpenStage(level))
        {
            return LevelState.NOT_ARRIVED;
        }
        if (LocalUser.Current.RiddleProgress[level - 1] < SubLevelCount)
        {
            return LevelState.LOCKED;
        }
        if (DB.HasKey(BoxEndKey(level)))
        {
            return LevelState.OPENING;
        }
        return LocalUser.Current.TotalStar < GetTotalStar(level) ? LevelState.CAN_NOT_OPEN : LevelState.CAN_OPEN;
    }

    /// <summary>
    /// The DB key of the time at which the riddle's opening box is done.
    /// </summary>
    private static string BoxEndKey(int level)
    {
        return "RiddleBoxEnd" + level;
    }

    /// <summary>
    /// Whole seconds left of the riddle's box countdown, never below 0.
    /// </summary>
    public int GetCountDownLeftTime(int level)
    {
        if (!DB.HasKey(BoxEndKey(level)))
        {
            return 0;
        }
        double left = (new DateTime(DB.GetLong(BoxEndKey(level))) - DateTime.Now).TotalSeconds;
        return Math.Max(0, (int)Math.Ceiling(left));
    }

    public int GetCountDownLeftTime()
    {
        return GetCountDownLeftTime(CurStageNum);
    }

    public void ReduceTime(int hours)
    {
        string key = BoxEndKey(CurStageNum);
        if (DB.HasKey(key))
        {
            DB.SetLong(key, DB.GetLong(key) - TimeSpan.FromHours(hours).Ticks);
        }
    }

    /// <summary>
    /// Boxes of the current riddle opened so far.
    /// </summary>
    public int GetCurrentRewardProgress()
    {
        return DB.GetInt("RiddleRewardProgress" + CurStageNum);
    }

    public void ImmediateGetReward()
    {
        GetReward(CurStageNum);
    }

    /// <summary>
    /// Ends the riddle's countdown and gives its reward.
    /// </summary>
    private void GetReward(int level)
    {
        DB.DeleteKey(BoxEndKey(level));
        DB.SetInt("Coins", DB.GetInt("Coins") + m_rules[level - 1].RewardCoins);
        DB.SetInt("RiddleRewardProgress" + level, DB.GetInt("RiddleRewardProgress" + level) + 1);
        Debug.Log("Riddle " + level + ": box opened, " + m_rules[level - 1].RewardCoins + " coins");
    }

    public void GetSubLevelStar(int level, out int star1, out int star2, out int star3)
    {
        star1 = DB.GetInt("RiddleStar" + level + "_1");
        star2 = DB.GetInt("RiddleStar" + level + "_2");
        star3 = DB.GetInt("RiddleStar" + level + "_3");
    }

    // Friends help through the social service, which gives none here.
    public List<CloudFriendData> GetHelpedFriends()
    {
        return new List<CloudFriendData>();
    }

    public HashSet<string> GetRecievedHelpFriends(int level)
    {
        return new HashSet<string>();
    }

    /// <summary>
    /// Makes level the current riddle: an opening box can be sped up, a box that can open starts
    /// its countdown, and any other riddle is played with the riddle windows.
    /// </summary>
    public void OnRiddleStageClick(int level)
    {
        CurStageNum = level;
        LevelState state = GetLevelState(level);
        if (state == LevelState.OPENING)
        {
            LoginState.Instance.PopUpWindow(UIWindowManager.Singleton.GetUIWindow<UIRiddleReduceTime>());
        }
        else if (state == LevelState.CAN_OPEN)
        {
            DB.SetLong(BoxEndKey(level), DateTime.Now.AddHours(GetCurrentRuleData().CountDownHours).Ticks);
        }
        else
        {
            GlobalVars.CurAppFlow = TAppFlow.GameMode_Riddle;
            UIWindowManager.Singleton.GetUIWindow<UIRiddle>().ShowWindow();
            UIWindowManager.Singleton.GetUIWindow<UIRiddleBottom>().ShowWindow();
            Debug.Log("Riddle " + level + ": play");
        }
    }

    /// <summary>
    /// Gives the reward of each box whose countdown has ended.
    /// </summary>
    public void Update()
    {
        for (int level = 1; level <= m_rules.Count; level++)
        {
            if (DB.HasKey(BoxEndKey(level)) && GetCountDownLeftTime(level) == 0)
            {
                GetReward(level);
            }
        }
    }
}
