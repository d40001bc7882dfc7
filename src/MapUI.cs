/// <summary>
/// The UI over the map.
/// </summary>
public class MapUI : UIWindow
{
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
