/*
 * Typed views over generic CloudObject records. Each constructor calls the base constructor and
 * then stamps "DataType" with an EBackUpDataType value cast to int, which marks the record's kind.
 * Properties then map named values onto the shared slots "Value1" to "Value3": getters read
 * through Get<T>, and setters write through the indexer. The same slot therefore means different
 * things in each class, and only DataType tells them apart.
 */
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
/// <summary>
/// 使用奖励码的账号
/// </summary>
public class CloudUserUseCode : CloudObject
{
    /// <summary>
    /// The enum is cast to int, so the record kind is stored as a number rather than as a name.
    /// </summary>
    public CloudUserUseCode():base()
	{
        this["DataType"] = (int)EBackUpDataType.UseRewordCode;
	}
    /// <summary>
    /// 奖励码@see CsUserRewordCodeInfo
    /// </summary>
    public string RewordCode
    {
        get
        {
            return Get<string>("Value1");
        }
        set
        {
            this["Value1"] = value;
        }
    }
    /// <summary>
    /// 兑换日期
    /// </summary>
    public DateTime UseDate
    {
        get
        {
            // Value2 holds a DateTime here but an int or a string in the sibling classes.
            return Get<DateTime>("Value2");
        }
        set
        {
            this["Value2"] = value;
        }
    }
}
/// <summary>
/// 备份数据
/// </summary>
public class CloudBackUpData : CloudObject
{
    public CloudBackUpData():base()
    {
        this["DataType"] = (int)EBackUpDataType.UserData;
    }
    /// <summary>
    /// 数据版本 1:CsUserData 2:BackUpData
    /// </summary>
    public int DataVersion 
    { 
        get
        {
            return Get<int>("Value1");
        }
        set
        {
            this["Value1"] = value;
        }
    }
    /// <summary>
    /// 备份数据
    /// </summary>
    public string Data
    {
        get
        {
            return Get<string>("Value2");
        }
        set
        {
            this["Value2"] = value;
        }
    }
    /// <summary>
    /// 是否已经解决过回档 "Finished" or "Error"
    /// </summary>
    public string FinishedRollBack
    {
        get
        {
            // Only this class uses a third slot, Value3.
            return Get<string>("Value3");
        }
        set
        {
            this["Value3"] = value;
        }
    }
}
/// <summary>
/// 邀请数据
/// </summary>
public class CloudInviteData : CloudObject
{
    public CloudInviteData():base()
    {
        this["DataType"] = (int)EBackUpDataType.InviteData;
    }
    /// <summary>
    /// 玩家的平台Id
    /// </summary>
    public string PlatformUserId
    {
        get
        {
            return Get<string>("Value1");
        }
        set
        {
            this["Value1"] = value;
        }
    }
    /// <summary>
    /// Platform shares slot Value2 and is stored as an int.
    /// </summary>
    public int Platform
    {
        get
        {
            return Get<int>("Value2");
        }
        set
        {
            this["Value2"] = value;
        }
    }
}
/// <summary>
/// Holds per-user public values, stamped with the PublicData record kind.
/// </summary>
public class CloudUserPublicData : CloudObject
{
    public CloudUserPublicData()
        : base()
    {
        this["DataType"] = (int)EBackUpDataType.PublicData;
    }
    /// <summary>
    /// 情绪
    /// </summary>
    public int Sentiment{ 
        get
        {
            return Get<int>("Value1");
        }
        set
        {
            this["Value1"] = value;
        }
    }
    /// <summary>
    /// 情绪Log10
    /// </summary>
    public int SentimentChance
    {
        get
        {
            return Get<int>("Value2");
        }
        set
        {
            this["Value2"] = value;
        }
    }
}
/// <summary>
/// Stores the whole friend list as one string in Value1, so callers must encode any list structure
/// into that string and decode it back out.
/// </summary>
public class CloudFriends : CloudObject
{
    public CloudFriends()
        : base()
    {
        this["DataType"] = (int)EBackUpDataType.FriendsInfo;
    }
    /// <summary>
    /// 好友列表
    /// </summary>
    public string Friends
    {
        get
        {
            return Get<string>("Value1");
        }
        set
        {
            this["Value1"] = value;
        }
    }
}
