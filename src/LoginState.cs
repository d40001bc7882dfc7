using UnityEngine;

/// <summary>
/// The map state: it opens the map and shows one pop-up window at a time over it.
/// </summary>
public class LoginState
{
    public static LoginState Instance { get; private set; }

    private UIWindow m_popUpWindow;

    public LoginState()
    {
        Instance = this;
    }

    /// <summary>
    /// Opens the map and its UI; the UI checks its pop-ups once the map shows.
    /// </summary>
    public void Enter()
    {
        GlobalVars.CurAppFlow = TAppFlow.Map;
        new GameObject("Map").AddComponent<CookyMapController>();
        MapUI mapUI = UIWindowManager.Singleton.CreateWindow<CookyMapUI>("MapUI", UIWindowManager.Anchor.Bottom, true, false);
        mapUI.CheckPopUpWindow(MapController.Instance.ShowMap());
    }

    public UIWindow GetPopUpWindow()
    {
        return m_popUpWindow;
    }

    /// <summary>
    /// Shows window as the pop-up, closing the one before.
    /// </summary>
    public void PopUpWindow(UIWindow window)
    {
        ClosePopUpWindow();
        m_popUpWindow = window;
        window.ShowWindow();
    }

    /// <summary>
    /// Closes the pop-up: hides it unless bHide is false, and destroys it when bDestroy.
    /// </summary>
    public void ClosePopUpWindow(bool bHide = true, bool bDestroy = false)
    {
        UIWindow window = m_popUpWindow;
        m_popUpWindow = null;
        if (window != null && bHide)
        {
            window.HideWindow();
        }
        if (window != null && bDestroy)
        {
            UnityEngine.Object.Destroy(window.gameObject);
        }
    }

    public void PopUpStoreUI(UIStore.StoreTab tab)
    {
        UIStore store = UIWindowManager.Singleton.GetUIWindow<UIStore>();
        store.CurTab = tab;
        PopUpWindow(store);
    }
}
