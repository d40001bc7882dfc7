/// <summary>
/// One reward: an item and how many of it, written "Item:Count" in config.
/// </summary>
public class GameRewards
{
    public string Item;
    public int Count;
}
