/*
 * Holds static game settings with built-in defaults that configuration overwrites. InitVersionCode
 * sets the client version values from the current skin and channel, Init reads guide rewards and
 * unlock stages, and InitBuildConfig parses comma lists into the coin arrays and the map area end
 * positions. A field read before its init method runs still holds its default, and CoinBase and
 * CoinExtra stay null.
 */
using System;
using DataAnalyticsMT;

public class CustomConfig
{
    public static string ProjectCode = "ComeOnCooky";

    /// <summary>
    /// Starting speed and a negative acceleration for the lucky draw; neither is read from
    /// configuration in this class.
    /// </summary>
    public static float LukyDrawStartSpeed = 800;
    public static float LuckyDrawAccelerate = -80;

    public static int OpenLuckyDrawStage = 25;
	public static int OpenGiftStage = 0;

    public static int OpenFailWatchVideoStage = 0;
	public static readonly string BeeEatEffect = "MilkPotbrokenEffect";

    public static System.Collections.Generic.List<GameRewards> GuideRewards = new System.Collections.Generic.List<GameRewards>();

    public static int[] CoinBase;

    public static int[] CoinExtra;

    public static int DrawCoin = 35;

    /// <summary>
    /// Sets the numeric client version, VersionString and GAVersion for the current skin, some
    /// skins splitting further by channel. A skin not listed here leaves all three values
    /// unchanged.
    /// </summary>
    public static void InitVersionCode()
    {
        if(GameEnviroment.Instance.CurSkin == SkinName.CookyComes)
        {
            GameEnviroment.Instance.clientVersionNumber = 773172;
            GameEnviroment.Instance.VersionString = "773172";
            GameEnviroment.Instance.GAVersion = "7.7.3172";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.CandyWorld)
        {
            if (GameEnviroment.Instance.EditorChannel == Channel.GooglePlay)
            {
                GameEnviroment.Instance.clientVersionNumber = 7720000;
                GameEnviroment.Instance.VersionString = "7720000";
                GameEnviroment.Instance.GAVersion = "7.72.0000";
            }
            else
            {
                GameEnviroment.Instance.clientVersionNumber = 1003115;
                GameEnviroment.Instance.VersionString = "1003115";
                GameEnviroment.Instance.GAVersion = "1.0.3115";
            }
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.FishCrush)
        {
            GameEnviroment.Instance.clientVersionNumber = 753000;
            GameEnviroment.Instance.VersionString = "753000";
            GameEnviroment.Instance.GAVersion = "7.5.3000";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.CookieBlast)
        {
            GameEnviroment.Instance.clientVersionNumber = 190000;
            GameEnviroment.Instance.VersionString = "190000";
            GameEnviroment.Instance.GAVersion = "1.9.0000";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.DessertCrush)
        {
            // Only these two channels set values for this skin; any other channel leaves the
            // version unchanged.
            if (GameEnviroment.Instance.EditorChannel == Channel.GooglePlay)
            {
                GameEnviroment.Instance.clientVersionNumber = 772;
                GameEnviroment.Instance.VersionString = "772";
                GameEnviroment.Instance.GAVersion = "7.7.2";
            }
            else if (GameEnviroment.Instance.EditorChannel == Channel.TalentWalker)
            {
                GameEnviroment.Instance.clientVersionNumber = 683;
                GameEnviroment.Instance.VersionString = "683";
                GameEnviroment.Instance.GAVersion = "6.8.3";
            }
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.JewelMania)
        {
            GameEnviroment.Instance.clientVersionNumber = 200000;
            GameEnviroment.Instance.VersionString = "200000";
            GameEnviroment.Instance.GAVersion = "2.0.0000";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.CandyMania)
        {
            // This skin and FarmCrush use a dotted VersionString matching GAVersion, unlike the
            // plain number the other skins use.
            GameEnviroment.Instance.clientVersionNumber = 140;
            GameEnviroment.Instance.VersionString = "1.4.0";
            GameEnviroment.Instance.GAVersion = "1.4.0";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.FarmCrush)
        {
            GameEnviroment.Instance.clientVersionNumber = 122;
            GameEnviroment.Instance.VersionString = "1.2.2";
            GameEnviroment.Instance.GAVersion = "1.2.2";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.JellyJam)
        {
            GameEnviroment.Instance.clientVersionNumber = 105;
            GameEnviroment.Instance.VersionString = "105";
            GameEnviroment.Instance.GAVersion = "1.0.5";
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.FruitBlast)
        {
            GameEnviroment.Instance.clientVersionNumber = 100;
            GameEnviroment.Instance.VersionString = "100";
            GameEnviroment.Instance.GAVersion = "1.0.0";
        }
    }

    public static void Init(ConfigOperator config)
    {
        // Each call appends without clearing, so calling Init twice doubles the rewards. Splitting
        // on | drops empty pieces, so "a||b" gives two entries, each converted by
        // CapsConfig.TranslateStrToRewards.
        string[] strs = config.GetStringValue("GuideRewards").Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < strs.Length; i++)
        {
            GuideRewards.Add(CapsConfig.TranslateStrToRewards(strs[i]));
        }

        // The three stage values replace their defaults, e.g. OpenLuckyDrawStage 25.
        OpenLuckyDrawStage   = config.GetIntValue("OpenLuckyDrawStage");
        OpenGiftStage = config.GetIntValue("OpenGiftStage");
        OpenFailWatchVideoStage = config.GetIntValue("OpenFailWatchVideoStage");
    }

    public static void InitBuildConfig(ConfigOperator config)
    {
        #region 初始化CoinBase
        // A missing or empty value leaves the array as it was, null before the first successful
        // parse; otherwise "10,20,30" becomes {10, 20, 30}, one element per comma-separated piece.
        var coinBase = config.GetStringValue("CoinBase");
        if (!string.IsNullOrEmpty(coinBase))
        {
            string[] cBase = coinBase.Split(',');
            CoinBase = new int[cBase.Length];
            for (int i = 0; i < CoinBase.Length; i++)
            {
                CoinBase[i] = cBase[i].ToInt();
            }
        }
        #endregion

        #region 初始化CoinExtra
        // Same rule as CoinBase.
        var coinExtra = config.GetStringValue("CoinExtra");
        if (!string.IsNullOrEmpty(coinExtra))
        {
            string[] cExtra = coinExtra.Split(',');
            CoinExtra = new int[cExtra.Length];
            for (int i = 0; i < CoinExtra.Length; i++)
            {
                CoinExtra[i] = cExtra[i].ToInt();
            }
        }
        #endregion

        #region 地图关卡的结束点坐标
		// The end positions go into CapsConfig rather than this class, one float per piece; an
		// empty value leaves CapsConfig's array as it was.
		var mapAreaEndPosZ = config.GetStringValue("MapAreaEndPosZ");
        if (!string.IsNullOrEmpty(mapAreaEndPosZ))
        {
			string[] posz = mapAreaEndPosZ.Split(',');
			CapsConfig.MapAreaEndPoszArray = new float[posz.Length];
			for (int i = 0; i < CapsConfig.MapAreaEndPoszArray.Length; i++)
			{
				// The config writes dot decimals whatever the device's culture; a value it cannot
				// read throws an exception.
				CapsConfig.MapAreaEndPoszArray[i] = Convert.ToSingle(posz[i], System.Globalization.CultureInfo.InvariantCulture);
			}

        }
        #endregion
    }
}
