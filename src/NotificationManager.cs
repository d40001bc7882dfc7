using UnityEngine;

/// <summary>
/// Receives the device's notifications while the game runs.
/// </summary>
public class NotificationManager
{
    public static NotificationManager Instance { get; private set; }

    public NotificationManager()
    {
        Instance = this;
    }

    /// <summary>
    /// The device hands each notification it receives here.
    /// </summary>
    public void OnNotificationReceived(NotificationItem item)
    {
        DoPopNotification(item);
    }

    protected virtual void DoPopNotification(NotificationItem item)
    {
        Debug.Log("Notification: " + item.Message);
    }
}
