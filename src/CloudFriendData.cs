/// <summary>
/// A friend of the player, from the social service.
/// </summary>
public class CloudFriendData
{
    public string FriendUserId;
    public string DisplayName;
    public string HeadUrl;
}
