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
        Instance = this;
    }

    private OldBaseUI m_feedUI;
    private System.Action m_feedEndAction;

    public bool IsRunning
    {
        get
        {
            if (m_feedUI == null) return false;
            return !m_feedUI.GameObject.GetOrAddComponent<FeedImageComponent>().IsEnd;
        }
    }


    /// <summary>
    /// 深度を再計算
    /// </summary>
    public void Refresh()
    {
        if (m_feedUI == null) return;
        var comp = m_feedUI.GameObject.GetComponent<FeedImageComponent>();
        if (comp != null)
        {
            comp.gameObject.GetComponent<DepthComponent>().Refresh();
        }
    }

    /// <summary>
    /// フェードイン、アウト
    /// </summary>
    /// <param name="isFeedout">アウトならtrue</param>
    /// <param name="delay">遅延時間</param>
    /// <param name="endAction">終了時に呼ばれるメソッド</param>
    public void Feed(bool isFeedout, TimeSpan delay, Action endAction = null)
    {
        m_feedEndAction = endAction;

        if (isFeedout)
        {
            //オペレーションロック
            GameEnvironment.LockUnit();

            if (m_feedUI == null || m_feedUI.GameObject == null)
            {
                m_feedUI = new OldBaseUI(GUIPrefabPath.BLACK_SCREEN);
            }
            m_feedUI.GameObject.GetOrAddComponent<FeedImageComponent>().Initialize
                (isFeedout, () => { if (m_feedEndAction != null) m_feedEndAction(); }, delay);
 
        }
        else
        {
            //オペレーションロック解除
            GameEnvironment.ReleaseLockUnit();

            if (m_feedUI == null || m_feedUI.GameObject == null)
            {
                m_feedUI = new OldBaseUI(GUIPrefabPath.BLACK_SCREEN);
            }
            m_feedUI.GameObject.GetOrAddComponent<FeedImageComponent>().Initialize
                 (isFeedout, () =>
                 {
                     if (m_feedEndAction != null) m_feedEndAction();
                     m_feedUI.Destroy();
                     m_feedUI = null;
                     
                 }, delay);
        }
    
    }

    /// <summary>
    /// ローディングを処理
    /// </summary>
    public void ProcessLoadding(Action action)
    {
        action();
    }
}
