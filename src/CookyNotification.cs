/*
 * After the base pop, gives the item to the notice alert window and queues that window for the
 * map's popups.
 */
using UnityEngine;

public class CookyNotification : NotificationManager
{
    public CookyNotification()
    {
    }

    protected override void DoPopNotification(NotificationItem item)
    {
        base.DoPopNotification(item);
		UIWindowManager.Singleton.GetUIWindow<UINoticeAlert>().SetPushItem(item);
		GlobalVars.InMapNeedPopWindowQueue.Enqueue(UIWindowManager.Singleton.GetUIWindow<UINoticeAlert>());
    }
}
