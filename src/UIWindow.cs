using System;
using UnityEngine;

/// <summary>
/// A window of the UI; it is shown while its object is active, and OnUpdate runs each frame then.
/// </summary>
public class UIWindow : MonoBehaviour
{
    public bool m_destroyOnHide = false;

    public virtual void OnCreate()
    {
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnHide()
    {
    }

    public virtual void OnUpdate()
    {
    }

    public void ShowWindow()
    {
        gameObject.SetActive(true);
        OnShow();
    }

    public void HideWindow()
    {
        gameObject.SetActive(false);
        OnHide();
        if (m_destroyOnHide)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        OnUpdate();
    }

    protected T GetChildComponent<T>(string path) where T : Component
    {
        return transform.Find(path).GetComponent<T>();
    }

    protected void AddChildComponentMouseClick(string path, Action onClick)
    {
        UIToolkits.AddChildComponentMouseClick(transform.Find(path).gameObject, onClick);
    }
}
