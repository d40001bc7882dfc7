/// <summary>
/// Shows a received notification's message.
/// </summary>
public class UINoticeAlert : UIWindow
{
    public NotificationItem PushItem;

    public void SetPushItem(NotificationItem item)
    {
        PushItem = item;
        GetChildComponent<UILabel>("MessageTxt").text = item.Message;
    }
}
