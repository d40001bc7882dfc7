/// <summary>
/// Tutorials: one runs while the tutorial window shows.
/// </summary>
public class FtueManager
{
    public static FtueManager Instance { get; private set; }

    public FtueManager()
    {
        Instance = this;
    }

    public bool HasFtue()
    {
        return UIWindowManager.Singleton.IsVisible<UIFTUE>();
    }
}
