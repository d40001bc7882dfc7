using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWindowManager
{
    public enum Anchor
    {
        Center,
        Bottom,
    }

    public static UIWindowManager Singleton { get; private set; }

    private Dictionary<Type, UIWindow> m_windows = new Dictionary<Type, UIWindow>();

    public UIWindowManager()
    {
        Singleton = this;
    }

    /// <summary>
    /// Makes a window from the prefab UIPerfab/name under the anchor, hidden unless bShow.
    /// </summary>
    public T CreateWindow<T>(string name, Anchor anchor, bool bShow, bool bDestroyOnHide) where T : UIWindow
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load("UIPerfab/" + name)) as GameObject;
        go.name = name;
        go.transform.parent = GameObject.Find("NGUIRootUI/" + anchor + "Anchor").transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(false);
        T window = go.AddComponent<T>();
        window.m_destroyOnHide = bDestroyOnHide;
        window.OnCreate();
        if (bShow)
        {
            window.ShowWindow();
        }
        return window;
    }

    /// <summary>
    /// The one window of T, made under T's name the first time it is asked for.
    /// </summary>
    public T GetUIWindow<T>() where T : UIWindow
    {
        UIWindow window;
        if (!m_windows.TryGetValue(typeof(T), out window))
        {
            window = CreateWindow<T>(typeof(T).Name, Anchor.Center, false, false);
            m_windows[typeof(T)] = window;
        }
        return (T)window;
    }

    public bool IsVisible<T>() where T : UIWindow
    {
        UIWindow window;
        return m_windows.TryGetValue(typeof(T), out window) && window.gameObject.activeInHierarchy;
    }
}
