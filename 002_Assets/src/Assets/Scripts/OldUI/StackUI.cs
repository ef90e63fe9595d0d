/*
 * Keeps a global stack of open screens. Each StackUI adds itself in Awake and hides the previous
 * top's BaseUI. In OnDestroy it removes itself, shows the new top again and calls that screen's
 * OnBack. Only the top entry reacts to the cancel key, which runs Back: the back action runs, then
 * the base UI is destroyed. GameEnvironment.ShowDialogCount rises in Awake and falls in OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StackUI : MonoBehaviour
{
    /// <summary>
    /// スタック済みのビューステートのリスト
    /// </summary>
    public static readonly List<StackUI> STACKS = new List<StackUI>();

    /// <summary>
    /// 全部破棄する
    /// </summary>
    public static void DestroyAll()
    {
        // Loops over a copy, because destroying an entry runs its OnDestroy, which removes it from
        // STACKS. The null checks skip entries Unity has already destroyed.
        STACKS.ToArray().ForEach(ui => { if ((ui != null) && (ui.gameObject != null)) DestroyImmediate(ui.gameObject); });
        STACKS.Clear();
    }

    private OldBaseUI m_baseUI;
    public OldBaseUI BaseUI { get { return m_baseUI; } }

    private Action m_backAction;

    /// <summary>
    /// アクティブ？
    /// </summary>
    public bool IsActive
    {
        // Last throws on an empty stack, which is why Update checks the count first.
        get { return STACKS.Last().Equals(this); }
    }

    /// <summary>
    /// 戻れるか
    /// </summary>
    public virtual bool CanBack { get; set; }

    /// <summary>
    /// 起動時の処理（オーバーライド可能）
    /// </summary>
    protected virtual void OnAwake()
    {
    }

    protected void Awake()
    {
        // OnAwake runs before registration, so the previous screen is still the top during it.
        OnAwake();

        ++GameEnvironment.ShowDialogCount;

        // 前のUIを隠す
        if ((STACKS.Count > 0) && (STACKS.Last().BaseUI != null))
        {
            STACKS.Last().BaseUI.Hide();
        }

        // コンテナにアドイン
        STACKS.Add(this);
    }

    public void Create(OldBaseUI baseUI, Action backAction)
    {
        m_baseUI = baseUI;
        m_backAction = backAction;
        // Until Create runs, CanBack keeps its default of false and the cancel key does nothing.
        CanBack = true;
    }

    /// <summary>
    /// フレーム更新処理（オーバーライド可能）
    /// </summary>
    protected virtual void OnUpdate()
    {
    }

    protected void Update()
    {
        if (STACKS.Count == 0)
        {
            return;
        }

        if (!IsActive)
        {
            return;
        }

        if (CanBack && Input.GetKeyDown(KeyConfig.CANCEL))
        {
            Back();
            return;
        }

        OnUpdate();
    }

    public void Back()
    {
        // Back does nothing while GameEnvironment.IsInput is true.
        if (GameEnvironment.IsInput)
        {
            return;
        }

        if (m_backAction != null)
        {
            m_backAction();
        }

        if (m_baseUI != null)
        {
            SoundManager.Instance.PlaySE(Sound.SE.STR_030);
            m_baseUI.Destroy();
        }
    }

    /// <summary>
    /// 前に戻ったときの処理
    /// </summary>
    protected virtual void OnBack()
    {
    }

    protected virtual void OnDestroy()
    {
        STACKS.Remove(this);

        if (STACKS.Count > 0)
        {
            // Shows the screen that is now on top again and lets it react through OnBack.
            STACKS.Last().BaseUI.Show();
            STACKS.Last().OnBack();
        }

        --GameEnvironment.ShowDialogCount;
    }
}
