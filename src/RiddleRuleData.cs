using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rules of one riddle, a row of Resources/RiddleRule.txt:
/// OpenStage,TotalStar,CountDownHours,ImmediateOpenGold,RewardCoins.
/// </summary>
public class RiddleRuleData
{
    public int OpenStage;
    public int TotalStar;
    public int CountDownHours;
    public int ImmediateOpenGold;
    public int RewardCoins;

    public static List<RiddleRuleData> LoadAll()
    {
        List<RiddleRuleData> rules = new List<RiddleRuleData>();
        foreach (string line in ((TextAsset)Resources.Load("RiddleRule")).text.Split('\n'))
        {
            string[] v = line.Split(',');
            if (v.Length == 5)
            {
                rules.Add(new RiddleRuleData { OpenStage = v[0].ToInt(), TotalStar = v[1].ToInt(), CountDownHours = v[2].ToInt(), ImmediateOpenGold = v[3].ToInt(), RewardCoins = v[4].ToInt() });
            }
        }
        return rules;
    }
}
