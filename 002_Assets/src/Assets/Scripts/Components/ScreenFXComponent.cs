/*
 * Shows at most one full-screen effect object under this GameObject, replacing any previous one.
 */
using UnityEngine;

public class ScreenFXComponent : MonoBehaviour
{
    #region – Field –
    /// <summary>
    /// 現在発動しているエフェクト。
    /// </summary>
    private GameObject m_current;
    #endregion

    #region – Method –

    /// <summary>
    /// エフェクトを発動する。
    /// </summary>
    /// <param name="type">エフェクトのタイプ。</param>
    public void ActiveFX(ScreenFXType type)
    {
        // Clears the old effect first, so passing NONE simply removes the current one.
        DeactiveFX();

        if (type == ScreenFXType.NONE)
            return;
        // Loads by the upper-cased enum name under ScreenFX/; SetParent with false keeps the
        // prefab's local transform.
        m_current = ResourceLoader.CreateObject("ScreenFX/" + type.ToString().ToUpper(), false);
        m_current.transform.SetParent(gameObject.transform, false);
    }

    /// <summary>
    /// エフェクトを解除する。
    /// </summary>
    public void DeactiveFX()
    {
        // Unity treats a destroyed object as null, so m_current need not be cleared afterwards.
        if (m_current != null)
            DestroyImmediate(m_current);
    }

    #endregion
}
