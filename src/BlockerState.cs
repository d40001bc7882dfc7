/// <summary>
/// Progress state of a map blocker, as worked out by MapController.
/// </summary>
public enum BlockerState
{
    Locked,
    Available,
    Passed,
}
