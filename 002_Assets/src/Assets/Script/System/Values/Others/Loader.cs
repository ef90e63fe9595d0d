/*
 * Runs screen fades through one shared black-screen overlay. A fade-out locks unit operation and
 * creates the overlay if needed. A fade-in releases the lock and destroys the overlay once it has
 * faded. IsRunning and Refresh act only while an overlay exists.
 */
using System;
using UnityEngine;

public class Loader : MonoBehaviour
{
    public static Loader Instance { get; private set; }

    /// <summary>
    /// Awake
    /// </summary>
    protected void Awake()
    {
        // The most recently awakened Loader becomes the shared instance.
        Instance = this;
    }

    private OldBaseUI m_fadeUI;
    private System.Action m_fadeEndAction;

    public bool IsRunning
    {
        get
        {
            if (m_fadeUI == null) return false;
            // Running means the overlay exists and its fade has not reached its limit.
            return !m_fadeUI.GameObject.GetOrAddComponent<FadeImageComponent>().IsEnd;
        }
    }


    /// <summary>
    /// 深度を再計算
    /// </summary>
    public void Refresh()
    {
        if (m_fadeUI == null) return;
        var comp = m_fadeUI.GameObject.GetComponent<FadeImageComponent>();
        if (comp != null)
        {
            comp.gameObject.GetComponent<DepthComponent>().Refresh();
        }
    }

    /// <summary>
    /// フェードイン、アウト
    /// </summary>
    /// <param name="isFadeOut">アウトならtrue</param>
    /// <param name="delay">遅延時間</param>
    /// <param name="endAction">終了時に呼ばれるメソッド</param>
    public void Fade(bool isFadeOut, TimeSpan delay, Action endAction = null)
    {
        // The callbacks read this field when the fade ends, so calling Fade again before then
        // replaces the action of the earlier fade.
        m_fadeEndAction = endAction;

        if (isFadeOut)
        {
            //オペレーションロック
            GameEnvironment.LockUnit();

            // The overlay is rebuilt both when never created and when its object has been
            // destroyed while the wrapper remains.
            if (m_fadeUI == null || m_fadeUI.GameObject == null)
            {
                m_fadeUI = new OldBaseUI(GUIPrefabPath.BLACK_SCREEN);
            }
            m_fadeUI.GameObject.GetOrAddComponent<FadeImageComponent>().Initialize
                (isFadeOut, () => { if (m_fadeEndAction != null) m_fadeEndAction(); }, delay);
 
        }
        else
        {
            //オペレーションロック解除
            GameEnvironment.ReleaseLockUnit();

            if (m_fadeUI == null || m_fadeUI.GameObject == null)
            {
                m_fadeUI = new OldBaseUI(GUIPrefabPath.BLACK_SCREEN);
            }
            m_fadeUI.GameObject.GetOrAddComponent<FadeImageComponent>().Initialize
                 (isFadeOut, () =>
                 {
                     if (m_fadeEndAction != null) m_fadeEndAction();
                     m_fadeUI.Destroy();
                     // Clearing the reference makes IsRunning false and Refresh a no-op; the next
                     // fade-out builds a fresh overlay.
                     m_fadeUI = null;
                     
                 }, delay);
        }
    
    }

    /// <summary>
    /// ローディングを処理
    /// </summary>
    public void ProcessLoading(Action action)
    {
        // The action runs synchronously with no loading display of its own.
        action();
    }
}
