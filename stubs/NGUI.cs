// Stand-in for the NGUI plug-in's widgets and helpers (UIWidget, UILabel, UISprite, UIButton,
// UIScrollView, UIEventListener, NGUITools, Localization): plain components that keep what the game
// sets on them. A tap is the "OnClick" message (GameObject.SendMessage); a disabled UIButton takes
// no taps. Not the plug-in.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { get; set; } = new Color(1, 1, 1, 1);
    public int height { get; set; }
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public string text { get; set; }
    public Effect effectStyle { get; set; }
    public Color effectColor { get; set; }
    public Vector2 effectDistance { get; set; }
    public bool applyGradient { get; set; }
    public Color gradientTop { get; set; }
    public Color gradientBottom { get; set; }
    public int spacingX { get; set; }
    public int spacingY { get; set; }
    public int fontSize { get; set; } = 16;
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled { get; set; } = true;
}

public class UIScrollView : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        UIButton button = gameObject.GetComponent<UIButton>();
        if (onClick != null && (button == null || button.isEnabled))
        {
            onClick(gameObject);
        }
    }
}

public static class NGUITools
{
    public static void DestroyChildren(this Transform t)
    {
        while (t.childCount > 0)
        {
            UnityEngine.Object.Destroy(t.GetChild(0).gameObject);
        }
    }
}

/// <summary>Reads Resources/Localization.txt, one "KEY,text" a line; an unknown key gives the key.</summary>
public static class Localization
{
    private static Dictionary<string, string> s_texts;

    public static string Get(string key)
    {
        if (s_texts == null)
        {
            s_texts = new Dictionary<string, string>();
            TextAsset asset = Resources.Load("Localization") as TextAsset;
            foreach (string line in asset == null ? new string[0] : asset.text.Split('\n'))
            {
                int comma = line.IndexOf(',');
                if (comma > 0)
                {
                    s_texts[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
                }
            }
        }
        string text;
        return s_texts.TryGetValue(key, out text) ? text : key;
    }
}
