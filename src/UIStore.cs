public class UIStore : UIWindow
{
    public enum StoreTab
    {
        COIN,
    }

    public StoreTab CurTab;
}
