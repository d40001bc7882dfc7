using UnityEngine;

/// <summary>
/// Shows a countdown in seconds.
/// </summary>
public class TimeNumber : MonoBehaviour
{
    public int Seconds;

    public void SetSecond(int seconds)
    {
        Seconds = seconds;
    }
}
