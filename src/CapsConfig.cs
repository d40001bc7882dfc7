using System;
using System.Collections.Generic;
using System.Linq;
using DataAnalyticsMT;

/// <summary>
/// Game tables read from the shipped data.
/// </summary>
public class CapsConfig
{
    public class HardStage
    {
        public int StageNum;
    }

    public class MapBlocker
    {
        public int Stage;
    }

    public static CapsConfig Instance = new CapsConfig();

    public static float[] MapAreaEndPoszArray { get; set; }

    /// <summary>
    /// The last stage of each map area.
    /// </summary>
    public static int[] MapAreaEndStages = new int[0];

    public static List<HardStage> HardStages = new List<HardStage>();

    /// <summary>
    /// The blockers of each map area.
    /// </summary>
    public static List<List<MapBlocker>> MapBlockers = new List<List<MapBlocker>>();

    /// <summary>
    /// Reads one reward written "Item:Count", e.g. "Coins:100".
    /// </summary>
    public static GameRewards TranslateStrToRewards(string str)
    {
        string[] parts = str.Split(':');
        return new GameRewards { Item = parts[0], Count = parts.Length > 1 ? parts[1].ToInt() : 1 };
    }

    private static List<int> ReadList(string str)
    {
        return str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.ToInt()).ToList();
    }

    public void LoadHardLevel()
    {
        HardStages = ReadList(ConfigOperator.Load("LevelMap").GetStringValue("HardStages")).Select(s => new HardStage { StageNum = s }).ToList();
    }

    public void LoadLevelMap()
    {
        ConfigOperator map = ConfigOperator.Load("LevelMap");
        MapAreaEndStages = ReadList(map.GetStringValue("AreaEndStages")).ToArray();
        MapBlockers = map.GetStringValue("Blockers").Split('|').Select(area => ReadList(area).Select(s => new MapBlocker { Stage = s }).ToList()).ToList();
    }

    // No code here reads these tables, so nothing is loaded for them.
    public void LoadHardScores()
    {
    }

    public void LoadBigGridsData()
    {
    }

    public void LoadGameDifficultys()
    {
    }

    public void LoadPayScores()
    {
    }

    public void LoadFailedTime()
    {
    }
}
