using System;

public class CapsConfig
{
    public static float[] MapAreaEndPoszArray { get; set; }

    /// <summary>
    /// Reads one reward written "Item:Count", e.g. "Coins:100".
    /// </summary>
    public static GameRewards TranslateStrToRewards(string str)
    {
        string[] parts = str.Split(':');
        return new GameRewards { Item = parts[0], Count = parts.Length > 1 ? parts[1].ToInt() : 1 };
    }
}
