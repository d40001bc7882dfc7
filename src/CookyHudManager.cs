/// <summary>
/// The HUD of this game, made when loading starts.
/// </summary>
public class CookyHudManager
{
    public static CookyHudManager Instance { get; private set; }

    public CookyHudManager()
    {
        Instance = this;
    }
}
