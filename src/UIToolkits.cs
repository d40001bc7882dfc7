using System;
using UnityEngine;

public static class UIToolkits
{
    /// <summary>
    /// The first descendant named name, children before grandchildren; null if there is none.
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        Transform found = parent.Find(name);
        for (int i = 0; found == null && i < parent.childCount; i++)
        {
            found = FindChild(parent.GetChild(i), name);
        }
        return found;
    }

    public static T FindChild<T>(this Transform t, string name) where T : Component
    {
        Transform found = FindChild(t, name);
        return found == null ? null : found.GetComponent<T>();
    }

    public static T FindComponent<T>(this Transform t, string name) where T : Component
    {
        return t.FindChild<T>(name);
    }

    public static void LocalPositionX(this Transform t, float x)
    {
        Vector3 pos = t.localPosition;
        pos.x = x;
        t.localPosition = pos;
    }

    public static void LocalPositionY(this Transform t, float y)
    {
        Vector3 pos = t.localPosition;
        pos.y = y;
        t.localPosition = pos;
    }

    /// <summary>
    /// Runs onClick when go is tapped.
    /// </summary>
    public static void AddChildComponentMouseClick(GameObject go, Action onClick)
    {
        UIEventListener.Get(go).onClick = delegate(GameObject clicked) { onClick(); };
    }

    /// <summary>
    /// A number from text, a boxed number or an enum value; null gives 0.
    /// </summary>
    public static int ToInt(this object o)
    {
        return Convert.ToInt32(o);
    }
}
