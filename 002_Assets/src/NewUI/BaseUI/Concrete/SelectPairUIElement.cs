/*
 * A list entry that shows a key in its main text and a value in its sub text, turns yellow while
 * active, and hands itself to a callback when clicked. It is selectable only when a callback was
 * given. It can carry an extra parameter that GetParam reads back. Each Update call forwards to
 * one registered observer action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectPairUIElement : SelectUIElement<string>, HasUpdate
{
    public string Key { get { return m_key; } }
    private string m_key = "";
    private string m_value = "";

    private readonly Action<SelectPairUIElement> m_callback;
    private Text m_mainText = null;
    private Text m_subText = null;
    private object m_param;
    private Action m_updateObservers = null;

    public override string PrefabPath { get { return GUIPrefabPath.PAIR_UI_ELEMENT; } }

    public SelectPairUIElement(string key, string value, Action<SelectPairUIElement> callback = null) : base()
    {
        m_callback = callback;
        m_key = key;
        m_value = value;
    }

    public SelectPairUIElement(string key, string value, object param, Action<SelectPairUIElement> callback = null) : base()
    {
        m_callback = callback;
        m_key = key;
        m_value = value;
        m_param = param;
    }

    protected override void OnInitialize()
    {
        // The text lookups happen here, so Refresh, Activate and Deactivate work only after
        // Initialize has run.
        m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
        m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");
        // Hands this element to an UpdateComponent added to the same GameObject.
        m_gameObject.AddComponent<UpdateComponent>().Initialize(this);
    }

    public override void Refresh()
    {
        m_mainText.text = m_key;
        m_subText.text = m_value;
    }

    public void Refresh(string key, string value)
    {
        m_key = key;
        m_value = value;
        Refresh();
    }

    public override void Activate()
    {
        m_mainText.color = Color.yellow;
    }

    public override void Deactivate()
    {
        m_mainText.color = Color.white;
    }

    public override void Click()
    {
        m_callback(this);
    }

    /// <summary>
    /// This is a plain cast, so a param of another type throws InvalidCastException.
    /// </summary>
    public T GetParam<T>() where T : new() { return (T)m_param; }

    public override bool CanSelect { get { return m_callback != null; } }

    public void Update()
    {
        m_updateObservers?.Invoke();
    }

    public void RegisterUpdateObservers(Action action)
    {
        // Assignment replaces any earlier observer instead of adding to it.
        m_updateObservers = action;
    }
}
