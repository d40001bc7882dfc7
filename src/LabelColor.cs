/*
 * Restyles a UILabel's color, gradient and outline for the current game skin, choosing a preset by
 * the component's ColorEnum role. RefreshColor runs on Start, and because of ExecuteInEditMode it
 * also runs in the editor. It is public, so it can be called again after the skin changes. Colors
 * are written as packed 32-bit values that intToColor unpacks, and SkinColor keeps the label color
 * that a preset applied. A skin or role without a matching case leaves the label untouched.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LabelColor : MonoBehaviour {

    public Color SkinColor;
    public ColorEnum MyColor;

	// Use this for initialization
    void Start()
    {
        RefreshColor();
    }
	
	// Update is called once per frame
    void Update()
    {
	
	}

    /// <summary>
    /// Unpacks a uint laid out as red, green, blue and alpha from the high byte down, dividing each
    /// byte by 255. For example, 0x80FF0040 gives red 128/255 ≈ 0.50, green 1, blue 0 and alpha
    /// 64/255 ≈ 0.25. Red needs no modulo because shifting by 24 leaves only the top byte.
    /// </summary>
    public static Color intToColor(uint val)
    {
        return new Color((val >> 24) / 255.0f, ((val >> 16) % 256) / 255.0f, ((val >> 8) % 256) / 255.0f, (val % 256) / 255.0f);
    }

    public void RefreshColor()
    {
        // Requires a UILabel on the same GameObject. Any property a case does not assign keeps the
        // value the label already had.
        UILabel label = GetComponent<UILabel>();
        if (GameEnviroment.Instance.CurSkin == SkinName.CandyWorld)
        {
            switch (MyColor)
            {
            // For this role, CandyWorld main buttons get an outline and a top-to-bottom gradient,
            // while every other skin here turns both off.
            case ColorEnum.MainBtn:
                {
                    label.effectStyle = UILabel.Effect.Outline;
                    label.applyGradient = true;
                    label.gradientTop = intToColor(4294967295);
                    label.gradientBottom = intToColor(4291625215);
                    label.effectColor = intToColor(1375731911);
                    break;
                }
            case ColorEnum.BaseColor:
                {
                    label.color = intToColor(2504208639);
                    // SkinColor copies label.color after each preset that sets a color, which
                    // exposes the color just applied as a public field.
                    SkinColor = label.color;
                    break;
                }
            case ColorEnum.BoardText:
                {
                    label.gradientTop = intToColor(4294967295);
                    label.gradientBottom = intToColor(4290248959);
                    label.applyGradient = true;
                    label.effectColor = intToColor(872415420);
                    label.color = intToColor(4294967295);
                    SkinColor = label.color;
                    break;
                }
            case ColorEnum.BoardText2:
                {
                    label.color = intToColor(4294106111);
                    label.applyGradient = false;
                    SkinColor = label.color;
                    label.effectColor = intToColor(1309873151);
                    break;
                }
                
            }
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.CookieCrush)
        {
            switch (MyColor)
            {
                case ColorEnum.MainBtn:
                {
                    label.effectStyle = UILabel.Effect.None;
                    label.applyGradient = false;
                break;
                }
                case ColorEnum.BaseColor:
                {
                    label.color = intToColor(4294822655);
                    label.applyGradient = false;
                    SkinColor = label.color;
                    break;
                }
                case ColorEnum.BoardText:
                {
                    label.color = intToColor(1881800959);
                    label.applyGradient = false;
                    SkinColor = label.color;
                    label.effectColor = intToColor(4293496575);
                    break;
                }
                case ColorEnum.BoardText2:
                {
                    label.color = intToColor(4294967295);
                    label.gradientTop = intToColor(1495335167);
                    label.gradientBottom = intToColor(1915289855);
                    label.applyGradient = true;
                    SkinColor = label.color;
                    label.effectColor = intToColor(4293444863);
                    break;
                }
            }
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.DessertCrush)
        {
            switch (MyColor)
            {
                case ColorEnum.MainBtn:
                    {
                        label.effectStyle = UILabel.Effect.None;
                        label.applyGradient = false;
                        break;
                    }
                case ColorEnum.BaseColor:
                    {
                        label.color = intToColor(1881800959);
                        label.applyGradient = false;
                        SkinColor = label.color;
                        break;
                    }
                case ColorEnum.BoardText:
                    {
                        label.color = intToColor(1881800959);
                        label.applyGradient = false;
                        SkinColor = label.color;
                        label.effectColor = intToColor(4293496575);
                        break;
                    }
                case ColorEnum.BoardText2:
                    {
                        label.color = intToColor(4294967295);
                        label.gradientTop = intToColor(1495335167);
                        label.gradientBottom = intToColor(1915289855);
                        label.applyGradient = true;
                        SkinColor = label.color;
                        label.effectColor = intToColor(4293444863);
                        break;
                    }
            }
        }
        else if (GameEnviroment.Instance.CurSkin == SkinName.FishCrush)
        {
            switch (MyColor)
            {
                case ColorEnum.MainBtn:
                    {
                        label.effectStyle = UILabel.Effect.None;
                        label.applyGradient = false;
                        break;
                    }
                case ColorEnum.BaseColor:
                    {
                        label.color = intToColor(4294822655);
                        break;
                    }
                case ColorEnum.BoardText:
                    {
                        label.color = intToColor(1881800959);
                        label.applyGradient = false;
                        SkinColor = label.color;
                        label.effectColor = intToColor(4293496575);
                        break;
                    }
                case ColorEnum.BoardText2:
                    {
                        label.color = intToColor(4294967295);
                        label.gradientTop = intToColor(1495335167);
                        label.gradientBottom = intToColor(1915289855);
                        label.applyGradient = true;
                        SkinColor = label.color;
                        label.effectColor = intToColor(4293444863);
                        break;
                    }
            }

        }
    }
}
