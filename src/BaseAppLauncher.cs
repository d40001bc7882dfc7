using UnityEngine;

/// <summary>
/// Scene component that creates the application and drives it: Init at Start, then one update a
/// frame, and the pause and resume events.
/// </summary>
public abstract class BaseAppLauncher : MonoBehaviour
{
    protected BaseApplication m_app;

    protected abstract BaseApplication CreateApp();

    void Start()
    {
        m_app = CreateApp();
        m_app.Init();
    }

    void Update()
    {
        m_app.Update();
    }

    void OnApplicationPause(bool bPause)
    {
        m_app.OnApplicationPause(bPause);
    }
}
