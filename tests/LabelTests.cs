/*
 * Checks how the label components restyle their UILabel from the current skin and language, and
 * how intToColor unpacks a packed colour. Each case sets GameEnviroment.Instance before Run
 * creates the component, because the styling is read from those settings.
 */
using UnityEngine;
using Xunit;

public class LabelTests : TestBase
{
    [Fact]
    public void IntToColorUnpacksRgba()
    {
        // The bytes are read as red, green, blue and alpha: FF gives 1, 80 gives 128/255, 00 gives
        // 0 and C0 gives 192/255.
        Color c = LabelColor.intToColor(0xFF8000C0u);
        Assert.Equal(new Color(1f, 128 / 255f, 0f, 192 / 255f), c);
    }

    [Fact]
    public void LabelColorStylesForSkinAndRole()
    {
        GameEnviroment.Instance.CurSkin = SkinName.CandyWorld;
        UILabel main = Run<LabelColor>(l => l.MyColor = ColorEnum.MainBtn).GetComponent<UILabel>();
        Assert.Equal(UILabel.Effect.Outline, main.effectStyle);
        Assert.True(main.applyGradient);
        Assert.Equal(LabelColor.intToColor(4291625215), main.gradientBottom);

        GameEnviroment.Instance.CurSkin = SkinName.CookieCrush;
        LabelColor baseColor = Run<LabelColor>(l => l.MyColor = ColorEnum.BaseColor);
        Assert.Equal(LabelColor.intToColor(4294822655), baseColor.GetComponent<UILabel>().color);
        // SkinColor records the colour that was applied to the label.
        Assert.Equal(baseColor.GetComponent<UILabel>().color, baseColor.SkinColor);
    }

    [Fact]
    public void LabelColorLeavesUnlistedSkins()
    {
        // Under the skin TestBase leaves, a main button label gets no outline and no gradient.
        UILabel label = Run<LabelColor>(l => l.MyColor = ColorEnum.MainBtn).GetComponent<UILabel>();
        Assert.Equal(UILabel.Effect.None, label.effectStyle);
        Assert.False(label.applyGradient);
    }

    [Fact]
    public void LabelFont2StylesForSkinAndLanguage()
    {
        GameEnviroment.Instance.CurSkin = SkinName.CookieBlast;
        // Under CookieBlast the label gets a shadow, a set colour and the English font size.
        UILabel label = Run<LabelFont2Localize>(l => l.englishFontSize = 30).GetComponent<UILabel>();
        Assert.Equal(UILabel.Effect.Shadow, label.effectStyle);
        Assert.Equal(LabelColor.intToColor(1212696831), label.color);
        Assert.Equal(30, label.fontSize);

        GameEnviroment.Instance.CurLanguage = Language.Thailand;
        // Under Thai the English size is not applied, and the label keeps a size of 16.
        UILabel keep = Run<LabelFont2Localize>(l => l.englishFontSize = 30).GetComponent<UILabel>();
        Assert.Equal(16, keep.fontSize);
    }

    [Fact]
    public void LabelFont3And5RestyleOnlyThai()
    {
        UILabel english = Run<LabelFont3Localize>(l => { }).GetComponent<UILabel>();
        Assert.Equal(UILabel.Effect.None, english.effectStyle);

        GameEnviroment.Instance.CurLanguage = Language.Thailand;
        // With Thai text the label is set to size 42, and its local y goes from 10 to 2.
        LabelFont3Localize thai = Run<LabelFont3Localize>(l => l.transform.localPosition = new Vector3(1, 10, 0));
        Assert.Equal(42, thai.GetComponent<UILabel>().fontSize);
        Assert.Equal(2f, thai.transform.localPosition.y);
        // LabelFont5Localize sets a line spacing of 12 under Thai.
        Assert.Equal(12, Run<LabelFont5Localize>(l => { }).GetComponent<UILabel>().spacingY);
    }
}
