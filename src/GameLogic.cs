using UnityEngine;

/// <summary>
/// The match-3 board while a stage is played; none exists on the map.
/// </summary>
public class GameLogic
{
    public static GameLogic Singleton;

    public void PlayMusic()
    {
        AudioController.PlayMusic("GameMusic");
    }
}
