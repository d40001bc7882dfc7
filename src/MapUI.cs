/// <summary>
/// The UI over the map.
/// </summary>
public class MapUI : UIWindow
{
    /// <summary>
    /// The map's buttons pop the riddle list and the sale.
    /// </summary>
    public override void OnCreate()
    {
        AddChildComponentMouseClick("RiddleBtn", () => { LoginState.Instance.PopUpWindow(UIWindowManager.Singleton.GetUIWindow<UIRiddleRetry>()); });
        AddChildComponentMouseClick("SaleBtn", () => { LoginState.Instance.PopUpWindow(UIWindowManager.Singleton.GetUIWindow<UIActivity>()); });
    }

    /// <summary>
    /// Called once the map shows, with how the player moved on it.
    /// </summary>
    public virtual void CheckPopUpWindow(MapController.MoveFlow moveToType)
    {
        CheckPopUpWindow();
    }

    /// <summary>
    /// The map's other pop-ups; this game has none.
    /// </summary>
    public void CheckPopUpWindow()
    {
    }
}
