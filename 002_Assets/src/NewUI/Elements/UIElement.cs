/*
 * Base for UI elements bound to an instantiated GameObject. Initialize stores the owning window
 * and the object, then calls OnInitialize so subclasses can look up their children. It must run
 * before any other member touches m_gameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class UIElement
{
    public abstract string PrefabPath { get; }
    public abstract bool CanSelect { get; }

    protected Window m_window;
    protected GameObject m_gameObject;
    public GameObject GameObject { get { return m_gameObject; } }

    public void Initialize(Window window, GameObject gameObject)
    {
        m_window = window;
        m_gameObject = gameObject;
        OnInitialize();
    }

    protected abstract void OnInitialize();

    public void UpdatePosition(float x, float y)
    {
        var rectTransform = m_gameObject.transform as RectTransform;
        // y is negated so that a larger y places the element lower; (10, 20) becomes
        // anchoredPosition (10, -20).
        rectTransform.anchoredPosition = new Vector2(x, -y);
    }

    public float GetHeight()
    {
        var rectTransform = m_gameObject.transform as RectTransform;
        // sizeDelta.y equals the height only when the rect's vertical anchors coincide.
        return rectTransform.sizeDelta.y;
    }

    public abstract void Refresh();
    public void Show()
    {
        m_gameObject.SetActive(true);
    }
    public void Hide()
    {
        m_gameObject.SetActive(false);
    }
    public void SetActive(bool flag)
    {
        if (flag)
            Show();
        else
            Hide();
    }

    public abstract void Activate();
    public abstract void Deactivate();
    public abstract  void Click();
    public abstract bool IsUpSelect { get; }
}
