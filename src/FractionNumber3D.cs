/// <summary>
/// FractionNumber on the 3D map.
/// </summary>
public class FractionNumber3D : FractionNumber
{
}
