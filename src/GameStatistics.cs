/// <summary>
/// Counters of what the player spends.
/// </summary>
public class GameStatistics
{
    /// <summary>
    /// Coins spent opening riddle boxes at once, four slots a riddle.
    /// </summary>
    public int[] OpenBoxUseGold = new int[LocalUser.MaxRiddle * 4];
}
