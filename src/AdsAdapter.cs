using System;

/// <summary>
/// The game's ads, shown through the ad network.
/// </summary>
public class AdsAdapter
{
    /// <summary>
    /// Remove-ads is bought only where the player's data says so.
    /// </summary>
    public bool HasBuyRemoveAds
    {
        get { return DB.GetInt("RemoveAds") == 1; }
    }

    public void ShowBanner()
    {
        AdNetwork.ShowBanner();
    }

    public bool ShowInsertAD(bool bForce, string tag)
    {
        return AdNetwork.ShowInterstitial(tag);
    }

    /// <summary>
    /// Remote ad settings; the ad network has none here, so each is its default.
    /// </summary>
    public T GetAdData<T>(string id, T defaultValue, string key)
    {
        return defaultValue;
    }

    public bool IsGiftAdAvailable(string id)
    {
        return AdNetwork.IsRewardedVideoReady(id);
    }

    public void ShowGiftAd(Action onWatched, string id)
    {
        AdNetwork.ShowRewardedVideo(id, onWatched);
    }
}
