using UnityEngine;
using System;

/// <summary>
/// 入力ボックス用コンポーネント
/// </summary>
public class InputComponent : MonoBehaviour
{
    /// <summary>
    /// 入力終了時に呼び出すコールバック
    /// </summary>
    private Action<string> m_callback;

    /// <summary>
    /// コールバック登録
    /// </summary>
    public void RegisterCallback(Action<string> callback)
    {
        m_callback = callback;
    }

    /// <summary>
    /// キー離した時に呼び出されるイベント
    /// </summary>
    public void EndEdit(string text)
    {
        m_callback(text);
    }
}
