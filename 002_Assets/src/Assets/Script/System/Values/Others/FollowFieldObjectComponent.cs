using UnityEngine;

/// <summary>
/// ターゲットの座標に追尾するコンポーネント
/// </summary>
public class FollowFieldObjectComponent : MonoBehaviour
{
    private Transform m_tfm;
    private Transform m_target;

    /// <summary>
    /// 初期化
    /// </summary>
    protected void Awake()
    {
        m_tfm = this.transform;
    }

    /// <summary>
    /// 追従対象のオブジェクトを指定
    /// </summary>
    /// <param name="target">追従対象オブジェクト</param>
    public void Initialize(Transform target)
    {
        m_target = target;
    }

    /// <summary>
    /// Update
    /// </summary>
    protected void Update()
    {
        // Does nothing until Initialize is called, and stops once the target is destroyed, because
        // Unity's null check is true for destroyed objects.
        if (m_target == null) return;

        // The target's world position becomes a screen position each frame, and Camera.main must
        // exist.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(m_target.position);
        m_tfm.position = screenPos;
    }
}
