using UnityEngine;

/// <summary>
/// 基本UIの深度設定用コンポーネント
/// </summary>
public class DepthComponent : MonoBehaviour
{
    /// <summary>
    /// UIコンテンツ（こちらから値を設定しないでください）
    /// </summary>
    [SerializeField]
    private int m_depth;

    /// <summary>
    /// Transform
    /// </summary>
    private Transform m_tfm;

    /// <summary>
    /// 初期化
    /// </summary>
    protected void Awake()
    {
        m_tfm = this.transform;
    }

    /// <summary>
    /// 深度を再計算
    /// </summary>
    public void Refresh()
    {
        m_tfm.SetSiblingIndex(m_depth);
    }

    /// <summary>
    /// Update
    /// </summary>
    protected void Update()
    {
        this.Refresh();
    }
}
