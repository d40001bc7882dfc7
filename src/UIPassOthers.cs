public class UIPassOthers
{
    /// <summary>
    /// Shared speed factor of the scrolling scene layers.
    /// </summary>
    public static float SceneMoveSpeed = 1f;
}
