/// <summary>
/// The gift bag pop-up.
/// </summary>
public class UIGift : UIWindow
{
    /// <summary>
    /// Where the gift bag was popped from, for analytics.
    /// </summary>
    public static string analyticsPosition;

    public int GiftId;

    public static void PopGitBag(int giftId, bool bFromStore, bool bShowClose, bool bPopUp)
    {
        UIGift gift = UIWindowManager.Singleton.GetUIWindow<UIGift>();
        gift.GiftId = giftId;
        LoginState.Instance.PopUpWindow(gift);
        GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("GiftBag:Show:" + analyticsPosition);
    }
}
