/*
 * Wraps a UI prefab loaded from Resources. The constructor instantiates it under the root canvas,
 * sets its size delta to zero, records its descendants and can register it with StackUI. Hide
 * deactivates the recorded objects that are active and remembers them, and Show reactivates
 * exactly those.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OldBaseUI
{
    GameObject m_gameObject;
    public static GameObject RootCanvas { get { return NewUI.BaseUI.RootCanvas.gameObject; } }

    private List<GameObject> m_gameObjects;
    public GameObject GameObject { get { return m_gameObject; } }
    HashSet<GameObject> m_hideObjects;

    /// <summary>
    /// The default back action does nothing.
    /// </summary>
    public OldBaseUI(string prefabPath, bool isStackUI = false)
    : this(prefabPath, isStackUI, () => { }) { }

    public OldBaseUI(string prefabPath, bool isStackUI, System.Action backAction)
    {
        m_gameObject = GameObject.Instantiate(Resources.Load<GameObject>(prefabPath));
        NewUI.BaseUI.RootCanvas.AddUI(m_gameObject.transform);

        var rectTransform = m_gameObject.transform as RectTransform;

        // ロードしたPrefabが画面いっぱいにフィットするのかをチェック
        if (rectTransform != null)
        {
            rectTransform.sizeDelta = Vector3.zero;
        }

        m_gameObjects = new List<GameObject>();
        // This snapshot is taken once, so children added after construction are not affected by
        // Hide or Show.
        m_gameObject.GetAllChildrenWithoutMyself().ForEach(
            obj => m_gameObjects.Add(obj));

        if (isStackUI)
        {
            m_gameObject.GetOrAddComponent<StackUI>().Create(this, backAction);
        }
    }

    public void Destroy()
    {
        GameObject.DestroyImmediate(m_gameObject);
    }

    public void Show()
    {
        if (m_hideObjects != null)
        {
            m_hideObjects.ForEach(obj =>
            {
                obj.SetActive(true);
            });
            m_hideObjects.Clear();
        }
    }

    public void Hide()
    {
        if (m_hideObjects == null)
        {
            m_hideObjects = new HashSet<GameObject>();
        }

        // A second Hide before Show returns here, keeping the first set so that Show still
        // restores the original state.
        if (m_hideObjects.Count > 0) { return; }

        // Only active objects are recorded, so objects that were already hidden stay hidden after
        // Show.
        m_gameObjects.Where(obj => obj != null && obj.activeSelf).ForEach(obj =>
        {
            m_hideObjects.Add(obj);
            obj.SetActive(false);
        });
    }
}
