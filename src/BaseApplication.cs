/// <summary>
/// The running game, one per launch.
/// </summary>
public class BaseApplication
{
    public static BaseApplication BaseSingleton { get; private set; }

    /// <summary>
    /// The current game state: LoginState on the map.
    /// </summary>
    public LoginState mCurGameState;

    public BaseApplication()
    {
        BaseSingleton = this;
    }

    public virtual void Init()
    {
        new UIWindowManager();
    }

    /// <summary>
    /// Called by the launcher once a frame.
    /// </summary>
    public virtual void Update()
    {
        DoUpdate();
    }

    protected virtual void DoUpdate()
    {
        Timer.Update();
    }

    public virtual void OnApplicationPause(bool bPause)
    {
        // The player's data is written out whenever the app goes to the background.
        if (bPause)
        {
            DB.Save();
        }
    }
}
