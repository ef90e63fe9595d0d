/*
 * Writes the text into the Text component of the MainText child and gives a newly added
 * DelayDestroyComponent a six-second span.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// テロップ表示用コンポーネント
/// </summary>
public class TelopComponent : MonoBehaviour
{
    /// <summary>
    /// テロップを表示して、しばらくしたら消します.
    /// </summary>
    /// <param name="text">テロップの文章</param>
    public void Initialize(string text)
    {
        gameObject.GetComponentInNamedChild<Text>("MainText", false).text = text;
        // Each call adds another such component with its own six-second span.
        gameObject.AddComponent<DelayDestroyComponent>().Initialize(TimeSpan.FromSeconds(6));
    }
}
