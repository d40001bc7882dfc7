/*
 * Checks how CustomConfig turns the current skin and channel into version strings and how it reads
 * key=value config text into its static fields. The version tests rely on GameEnviroment.Instance,
 * which both the tests and InitVersionCode read and write, so each case sets the skin and channel
 * before calling InitVersionCode.
 */
using DataAnalyticsMT;
using Xunit;

public class ConfigTests : TestBase
{
    [Fact]
    public void VersionFollowsSkinAndChannel()
    {
        // With the skin and channel that TestBase leaves, the same value is written three ways: as
        // a number, as its digit string, and as a dotted GA version that splits it 7.7.3172.
        CustomConfig.InitVersionCode();
        Assert.Equal(773172, GameEnviroment.Instance.clientVersionNumber);
        Assert.Equal("773172", GameEnviroment.Instance.VersionString);
        Assert.Equal("7.7.3172", GameEnviroment.Instance.GAVersion);

        // The CandyWorld and TalentWalker pair has its own GA version, which replaces the default
        // one.
        GameEnviroment.Instance.CurSkin = SkinName.CandyWorld;
        GameEnviroment.Instance.EditorChannel = Channel.TalentWalker;
        CustomConfig.InitVersionCode();
        Assert.Equal("1.0.3115", GameEnviroment.Instance.GAVersion);
    }

    [Fact]
    public void VersionIsKeptForUnlistedSkinOrChannel()
    {
        // The sentinel shows that InitVersionCode leaves GAVersion alone when it has no entry for
        // the skin, or for the skin and channel pair.
        GameEnviroment.Instance.GAVersion = "before";
        GameEnviroment.Instance.CurSkin = SkinName.CookieCrush;
        CustomConfig.InitVersionCode();
        Assert.Equal("before", GameEnviroment.Instance.GAVersion);

        GameEnviroment.Instance.CurSkin = SkinName.DessertCrush;
        GameEnviroment.Instance.EditorChannel = Channel.RalsaVio;
        CustomConfig.InitVersionCode();
        Assert.Equal("before", GameEnviroment.Instance.GAVersion);
    }

    [Fact]
    public void InitReadsGuideRewardsAndOpenStages()
    {
        CustomConfig.GuideRewards.Clear();
        // The text "Coins:100||Life:2|" has an empty entry between the pipes and another after the
        // last one, and a count of 2 shows both are skipped. Each entry that remains is split at
        // the colon into an item and a count.
        CustomConfig.Init(new ConfigOperator("GuideRewards=Coins:100||Life:2|\nOpenLuckyDrawStage=30\nOpenGiftStage=4\nOpenFailWatchVideoStage=7"));
        Assert.Equal(2, CustomConfig.GuideRewards.Count);
        Assert.Equal("Life", CustomConfig.GuideRewards[1].Item);
        Assert.Equal(2, CustomConfig.GuideRewards[1].Count);
        Assert.Equal(new[] { 30, 4, 7 }, new[] { CustomConfig.OpenLuckyDrawStage, CustomConfig.OpenGiftStage, CustomConfig.OpenFailWatchVideoStage });
    }

    [Fact]
    public void BuildConfigReadsListsAndKeepsMissingKeys()
    {
        // In German formatting the dot groups digits, so a culture-bound parse would read "12.5"
        // as 125; the assert on 12.5 shows the lists are read the same in any culture.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        CustomConfig.InitBuildConfig(new ConfigOperator("CoinBase=10,20,30\nCoinExtra=1, 2\nMapAreaEndPosZ=12.5,40"));
        Assert.Equal(new[] { 10, 20, 30 }, CustomConfig.CoinBase);
        // The space after the comma in "1, 2" is accepted.
        Assert.Equal(new[] { 1, 2 }, CustomConfig.CoinExtra);
        Assert.Equal(new[] { 12.5f, 40f }, CapsConfig.MapAreaEndPoszArray);

        // A key with a value replaces the old list. An empty value, or a key that is left out,
        // keeps the list from the call before.
        CustomConfig.InitBuildConfig(new ConfigOperator("CoinBase=5\nCoinExtra="));
        Assert.Equal(new[] { 5 }, CustomConfig.CoinBase);
        Assert.Equal(new[] { 1, 2 }, CustomConfig.CoinExtra);
        Assert.Equal(new[] { 12.5f, 40f }, CapsConfig.MapAreaEndPoszArray);
    }
}
