/*
 * Collects windows that appear and disappear together under one instantiated group prefab, which
 * is parented to the root canvas. Windows are added before Create, which builds each one,
 * reparents it under the group and attaches a WindowComponent bound to this group. Show, Hide and
 * Destroy act on the group object, so all of its windows change state at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public abstract class WindowGroup
{
    const string WINDOW_GROUP_PATH = "Prefabs/UI/WindowGroup";

    private GameObject m_windowGroupObj;
    public List<Window> Windows { get { return m_windows; } }
    private List<Window> m_windows;

    public WindowGroup()
    {
        m_windows = new List<Window>();
    }

    public WindowGroup Add(Window window)
    {
        m_windows.Add(window);
        // Returns itself so that additions can be chained.
        return this;
    }

    public void Create()
    {
        m_windowGroupObj = ResourceLoader.CreateObject(WINDOW_GROUP_PATH);
        Reset(m_windowGroupObj);
        // The group prefab's backdrop starts disabled.
        m_windowGroupObj.FindChild("BackScreenImage").SetActive(false);
        foreach (var window in m_windows)
        {
            window.Create();
            var obj = window.PanelObject;
            obj.SetParent(m_windowGroupObj);
            // Resets the window root's offset and size delta after reparenting, while its real
            // placement stays on the inner Panel set by Window.Create.
            var panel = obj.transform as RectTransform;
            panel.anchoredPosition = Vector2.zero;
            panel.sizeDelta = Vector2.zero;
        }
        m_windowGroupObj.AddComponent<WindowComponent>().Initialize(this);
    }

    private void Reset(GameObject panelObj)
    {
        NewUI.BaseUI.RootCanvas.AddUI(panelObj.transform);
        var rect = panelObj.transform as RectTransform;
        rect.anchoredPosition = Vector2.zero;
        rect.sizeDelta = Vector2.zero;
    }

    public virtual void Update()
    {
        foreach (var window in m_windows)
        {
            window.Update();
        }
    }

    public void Show()
    {
        m_windowGroupObj.gameObject.SetActive(true);
        // Windows refresh after reactivation so they show data that changed while they were
        // hidden.
        foreach (var window in m_windows)
            window.Refresh();
    }

    public void Hide()
    {
        m_windowGroupObj.gameObject.SetActive(false);
    }

    public void Destroy()
    {
        // Destroys the group immediately rather than at frame end; the Window objects remain in
        // the list.
        UnityEngine.Object.DestroyImmediate(m_windowGroupObj);
    }
}
