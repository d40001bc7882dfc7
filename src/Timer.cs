using UnityEngine;

public static class Timer
{
    public static float GetSysTimeSinceStartUp()
    {
        return Time.realtimeSinceStartup;
    }
}
