using System;
using System.Linq;

/// <summary>
/// The player's progress, read from DB.
/// </summary>
public class LocalUser
{
    public const int MaxStage = 1000;
    public const int MaxRiddle = 100;

    public static LocalUser Current { get; private set; }

    public int LukyDrawWithGoldCount;
    public bool IAPTest_HideAd;

    /// <summary>
    /// Stars of each stage, stage 1 first.
    /// </summary>
    public int[] StageStars;

    /// <summary>
    /// Sub-levels passed of each riddle (0 to 3), riddle 1 first.
    /// </summary>
    public int[] RiddleProgress;

    public GameStatistics GameStatistics = new GameStatistics();

    public static void Load()
    {
        Current = new LocalUser();
        Current.IAPTest_HideAd = DB.GetInt("IAPTest_HideAd") == 1;
        Current.StageStars = ReadList("StageStars", MaxStage);
        Current.RiddleProgress = ReadList("RiddleProgress", MaxRiddle);
    }

    /// <summary>
    /// A comma-separated list of numbers, padded with 0 to size.
    /// </summary>
    private static int[] ReadList(string key, int size)
    {
        int[] list = new int[size];
        string[] values = DB.GetString(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < values.Length; i++)
        {
            list[i] = values[i].ToInt();
        }
        return list;
    }

    public int TotalStar
    {
        get { return StageStars.Sum(); }
    }

    /// <summary>
    /// Stages open to the player: those with stars and the next one.
    /// </summary>
    public int StageAvailableCount
    {
        get { return StageStars.Count(s => s > 0) + 1; }
    }

    /// <summary>
    /// The stage the player has reached.
    /// </summary>
    public int CurStageNum
    {
        get { return StageAvailableCount; }
    }

    /// <summary>
    /// True while today's daily reward has not been taken; id is the reward to take.
    /// </summary>
    public bool CanGetDailyReward(out int id)
    {
        id = DB.GetInt("DailyRewardId");
        return DB.GetLong("DailyRewardTime") < GlobalVars.TimeNow.Date.Ticks;
    }
}
