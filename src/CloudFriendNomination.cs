/*
 * Plain data record describing a player who may be nominated as a friend; Json.NET serializes
 * every property except HasSendRequest, which JsonIgnore excludes.
 */
using Newtonsoft.Json;

public class CloudFriendNomination
{
    //达成可提名的关卡
    public int AvailabeStage { get; set; }
	
    //朋友数量
    public int FriendCount { get; set; }
	
    //声望
    public int Repuation { get; set; }
	
    //玩家Id
    public string UserId { get; set; }
	
    //玩家获得的星星数
    public int TotalStar { get; set; }
	
    //玩家姓名
    public string DisplayName { get; set; }
	
    //头像Url
    public string HeadUrl { get; set; }
	
    //是否已经发送邀请
    [JsonIgnore]
    public bool HasSendRequest { get; set; }
}
