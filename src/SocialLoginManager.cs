using UnityEngine;

/// <summary>
/// The player's login to the social SDK, kept in DB as the SDK's user id.
/// </summary>
public class SocialLoginManager
{
    public static SocialLoginManager Instance = new SocialLoginManager();

    public bool HasLogined()
    {
        return DB.HasKey("SocialUserId");
    }

    public void CancelSDKLogin()
    {
        DB.DeleteKey("SocialUserId");
        Debug.Log("Social: logged out of the SDK");
    }
}
