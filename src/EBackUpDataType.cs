/// <summary>
/// The kind of a cloud record, saved as its "DataType".
/// </summary>
public enum EBackUpDataType
{
    UseRewordCode,
    UserData,
    InviteData,
    PublicData,
    FriendsInfo,
}
