/// <summary>
/// Build settings of this game: skin, channel, language and versions. The values below are this
/// build's; the version fields are set by CustomConfig.InitVersionCode.
/// </summary>
public class GameEnviroment
{
    public static GameEnviroment Instance = new GameEnviroment();

    public SkinName CurSkin = SkinName.CookyComes;
    public Channel EditorChannel = Channel.GooglePlay;
    public Language CurLanguage = Language.English;
    public bool EnableGA = true;
    public bool HoldingBannerInGame = true;
    public bool ABTestIncreaseIAP = false;
    public string BuglyAppId = string.Empty;

    public int clientVersionNumber;
    public string VersionString = string.Empty;
    public string GAVersion = string.Empty;

    public string ChannelName
    {
        get { return EditorChannel.ToString(); }
    }
}
