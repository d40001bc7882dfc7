using UnityEngine;

/// <summary>
/// Ads adapter subclass whose only member is an empty constructor.
/// </summary>
public class GardeTecADSAdapter : AdsAdapter
{
    public GardeTecADSAdapter()
    {
    }
}
