/*
 * Single shared instance that maps each InputType to one string callback; InputHandler pushes
 * entered text through OnInput. A type with no registered action is silently ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム内の入力アクションを管理する
/// </summary>
public class InputManager
{
    public static InputManager Instance { get { return instance; } }

    private static readonly InputManager instance = new InputManager();

    private Dictionary<InputType, Action<string>> m_actions;

    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    private InputManager()
    {
        m_actions = new Dictionary<InputType, Action<string>>();
    }

    /// <summary>
    /// 入力を通知する
    /// </summary>
    public void OnInput(InputType inputType, string text)
    {
        if (m_actions.ContainsKey(inputType))
        {
            m_actions[inputType](text);
        }
    }

    /// <summary>
    /// 入力種別に対するメソッドの登録
    /// </summary>
    /// <param name="inputType">入力種別</param>
    /// <param name="action">呼び出しメソッド</param>
    public void RegisterAction(InputType inputType, Action<string> action)
    {
        // A duplicate registration is logged as an error but still replaces the earlier action, so
        // only the latest callback runs.
        if (m_actions.ContainsKey(inputType))
        {
            LogService.LogError("This input type is already registered: " + inputType);
        }

        m_actions[inputType] = action;
    }

    /// <summary>
    /// メソッドの登録を解除する
    /// </summary>
    /// <param name="inputType">入力種別</param>
    public void UnregisterAction(InputType inputType)
    {
        // The indexer assignment adds the key if it was absent and Remove then drops it, so
        // unregistering an unknown type does nothing and does not throw.
        m_actions[inputType] = null;
        m_actions.Remove(inputType);
    }
}
