/// <summary>
/// A received notification; NotificationManager logs its Message by default.
/// </summary>
public class NotificationItem
{
    public string Message;
}
