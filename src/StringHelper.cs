using System;

public static class StringHelper
{
    /// <summary>
    /// The time from now to end as "hh:mm:ss", with "Nd " before it for whole days; day is the
    /// days left and isEnding whether no time is left.
    /// </summary>
    public static string GetTimeCountDownString(DateTime now, DateTime end, out long day, out bool isEnding)
    {
        TimeSpan left = end > now ? end - now : TimeSpan.Zero;
        day = left.Days;
        isEnding = left == TimeSpan.Zero;
        return (day > 0 ? day + "d " : "") + left.ToString(@"hh\:mm\:ss");
    }
}
