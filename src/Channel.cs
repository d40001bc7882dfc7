/// <summary>
/// Distribution channel of a build; GameEnviroment.ChannelName gives its enum name.
/// </summary>
public enum Channel
{
    GooglePlay,
    TalentWalker,
    RalsaVio,
}
