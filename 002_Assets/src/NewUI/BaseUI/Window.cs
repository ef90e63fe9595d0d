/*
 * Base for a titled UI panel whose position and size are set before Create instantiates the shared
 * window prefab and applies them to its Panel child. Subclasses supply the contents through
 * CreateElement, which Create and Recreate call with the Elements child, and they also implement
 * per-frame Update and Refresh. Coordinates come in with y growing downward and are stored negated
 * for anchoredPosition.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class Window
{
    const string WINDOW_PATH = "Prefabs/UI/Window";

    private readonly int m_width;
    private readonly int m_height;
    private string m_title = "";
    private int m_x = 5;
    /// <summary>
    /// Stored already negated, so the default matches SetPosition(5, 5).
    /// </summary>
    private int m_y = -5;
    private GameObject m_panelObj;
    /// <summary>
    /// Starts as an empty lambda so that ExecuteUpdateObservers can invoke it even when nothing is
    /// registered.
    /// </summary>
    private Action m_onUpdateObservers = () => { };

    public GameObject PanelObject { get { return m_panelObj; } }

    public Window(string title, int w, int h)
    {
        m_title = title;
        m_width = w;
        m_height = h;
    }

    /// <summary>
    /// 中央320、240
    /// </summary>
    public void SetCenter()
    {
        // Half the size is subtracted from the centre using integer division; for example, a 280
        // by 140 window lands at 180, 170.
        SetPosition(320 - m_width / 2, 240 - m_height / 2);
    }

    public void SetPosition(int x, int y)
    {
        m_x = x;
        m_y = -y;
    }

    public void UpdateTitle(string title)
    {
        m_title = title;
        // Only valid after Create, since the panel object is assigned there.
        m_panelObj.GetComponentInNamedChild<Text>("TitleText").text = m_title;
    }

    public void Create()
    {
        m_panelObj = ResourceLoader.CreateObject(WINDOW_PATH);
        m_panelObj.GetComponentInNamedChild<Text>("TitleText").text = m_title;

        var panel = m_panelObj.FindChild("Panel");
        var rect = panel.transform as RectTransform;
        rect.anchoredPosition = new Vector2(m_x, m_y);
        rect.sizeDelta = new Vector2(m_width, m_height);
        CreateElement(panel.FindChild("Elements"));
    }

    public void Recreate()
    {
        var panel = m_panelObj.FindChild("Panel");
        // Builds the elements again into the existing Elements child without reloading the prefab;
        // clearing any old elements is up to the subclass.
        CreateElement(panel.FindChild("Elements"));
    }

    private void Reset(GameObject panelObj)
    {
        NewUI.BaseUI.RootCanvas.AddUI(panelObj.transform);
        var rect = panelObj.transform as RectTransform;
        rect.anchoredPosition = Vector2.zero;
        rect.sizeDelta = Vector2.zero;
    }

    public abstract void CreateElement(GameObject parent);

    public abstract void Update();

    public abstract void Refresh();

    public void RegisterOnUpdateObserver(Action callback)
    {
        // Callbacks accumulate and run in registration order, and the same callback added twice
        // runs twice.
        m_onUpdateObservers += callback;
    }

    protected void ExecuteUpdateObservers()
    {
        m_onUpdateObservers();
    }
}
