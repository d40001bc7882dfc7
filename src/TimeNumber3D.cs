/// <summary>
/// TimeNumber on the 3D map.
/// </summary>
public class TimeNumber3D : TimeNumber
{
}
