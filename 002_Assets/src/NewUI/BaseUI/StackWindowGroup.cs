/*
 * A window group that closes on the cancel key or when Back is called. Back destroys the group,
 * steps the UI factory back, then notifies the back observers.
 */
using UnityEngine;
using System;

public class StackWindowGroup : WindowGroup
{
    private readonly bool m_canBack;
    /// <summary>
    /// Starting from an empty action means invoking it never meets null.
    /// </summary>
    private Action m_backObservers = () =>{};

    public StackWindowGroup(bool canBack = true) : base()
    {
        m_canBack = canBack;
    }

    public void RegisterBackObservers(Action callback)
    {
        m_backObservers += callback;
    }

    public override void Update()
    {
        base.Update();
        if (m_canBack && Input.GetKeyDown(KeyConfig.CANCEL))
        {
            Back();
        }
    }

    public void Back()
    {
        Destroy();
        UIFactory.Instance.Back();
        m_backObservers();
    }
}
