using System;
using System.Collections.Generic;

public static class GlobalVars
{
    public static PurchasedItem[] StartStageItem = new PurchasedItem[3];
    public static DateTime TimeNow;
    public static int LastClientVersionNumber;
    public static bool InitFinished;
    public static bool UseMusic = true;
    public static TAppFlow CurAppFlow;
    public static int CurStageNum;
    public static AdsAdapter Ads = new GardeTecADSAdapter();
    public static bool InMapFTUE;

    /// <summary>
    /// Windows that wait for the map to be able to pop them.
    /// </summary>
    public static Queue<UIWindow> InMapNeedPopWindowQueue = new Queue<UIWindow>();
}
