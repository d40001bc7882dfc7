/*
 * Applies a skin-dependent title style to a UILabel (effect, outline distance, letter spacing,
 * gradient), then applies a font size chosen by language. RefreshColor runs from both Start and
 * OnEnable, and also in edit mode, so the style is reapplied whenever the object is enabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LabelFont2Localize : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RefreshColor();
	}
    void OnEnable()
    {
        RefreshColor();
    }
    public int englishFontSize;
    public int chineseFontSize;
    public void RefreshColor()
    {
        UILabel label = GetComponent<UILabel>();
        // CookieBlast gets a drop shadow and a flat color. CandyWorld and every other skin get an
        // eight-direction outline with the same gradient, differing only in outline distance: 1
        // for CandyWorld, 2 for the rest.
        if (GameEnviroment.Instance.CurSkin == SkinName.CookieBlast)
        {
            label.effectStyle = UILabel.Effect.Shadow;
            label.effectColor = LabelColor.intToColor(135732786);
            label.effectDistance = new Vector2(2, 2);
            label.spacingX = 2;
            label.applyGradient = false;
            label.color = LabelColor.intToColor(1212696831);
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.CandyWorld)
        {
            label.effectStyle = UILabel.Effect.Outline8;
            label.effectColor = new Color(0.3647059f, 0.02745098f, 0.05490196f);
            label.effectDistance = new Vector2(1, 1);
            label.spacingX = 2;
            label.applyGradient = true;
            label.gradientTop = new Color(1.0f, 0.9764706f, 0.28235295f);
            label.gradientBottom = new Color(0.99607843f, 0.7058824f, 0.11372549f);
        }
        else
        {
            label.effectStyle = UILabel.Effect.Outline8;
            label.effectColor = new Color(0.3647059f, 0.02745098f, 0.05490196f);
            label.effectDistance = new Vector2(2, 2);
            label.spacingX = 2;
            label.applyGradient = true;
            label.gradientTop = new Color(1.0f, 0.9764706f, 0.28235295f);
            label.gradientBottom = new Color(0.99607843f, 0.7058824f, 0.11372549f);
        }

        // Every language other than English uses chineseFontSize. A size of 0 or less leaves the
        // label's current fontSize unchanged.
        if (GameEnviroment.Instance.CurLanguage == Language.English)
        {
            if (englishFontSize > 0)
            {
                label.fontSize = englishFontSize;
            }
        }
        else
        {
            if (chineseFontSize > 0)
            {
                label.fontSize = chineseFontSize;
            }
        }
    }
}
