/*
 * Sets sprite draw order from the object's row and layer, so objects on lower rows draw over those
 * on higher rows. Moving objects, flagged in the inspector, recompute at most every 0.05 seconds;
 * others sort once after each Initialize. Nothing happens until Initialize sets the layer, or
 * while no field is loaded.
 */
using UnityEngine;

public class FieldSortComponent : MonoBehaviour
{
    [SerializeField]
    bool m_moveObject;
    FieldData.Layer m_layer;
    Transform m_tfm;
    bool m_isSorted = false;
    public bool  IsInitialized { get; set; }

    int m_sortOrder = -1;

    protected void Awake()
    {
        m_tfm = transform;
    }

    public  void Initialize(FieldData.Layer layer)
    {
        m_layer = layer;
        m_sortOrder = -1;
        IsInitialized = true;
        m_isSorted = false;
    }

    private float m_lastSortTime;



    protected void Update()
    {
        if (m_moveObject)
        {
            if (Time.timeSinceLevelLoad - m_lastSortTime >= 0.05f)
            {
                UpdateSortOrder(isForceUpdate: false);
                m_lastSortTime = Time.timeSinceLevelLoad;
            }
        }
        else
        {
            if (m_isSorted == false)
            {
                UpdateSortOrder(isForceUpdate: false);
                m_isSorted = true;
            }
        }
    }

    public void UpdateSortOrder(bool isForceUpdate)
    {
        if (IsInitialized == false)
        {
            return;
        }

        if (StateManagerComponent.Instance.GameStateComp == null ||
            StateManagerComponent.Instance.GameStateComp.FieldComp == null ||
            StateManagerComponent.Instance.GameStateComp.FieldComp.Field == null)
        {
            return;
        }

        // Each row gets a band of 10, and each step in layer value adds 5. Example: field height
        // 20, a y of 3.7 truncated to 3 and a layer value of 1 give 170 + 5 = 175.
        int sortOrder = (StateManagerComponent.Instance.GameStateComp.FieldComp.Field.Height - (int)m_tfm.position.y) * 10 + (int)m_layer * 5;

        // Renderers are updated only when the value changes or a forced update requests it.
        if (isForceUpdate || m_sortOrder != sortOrder)
        {
            m_sortOrder = sortOrder;
            var renderers = gameObject.GetComponentsInChildren<SpriteRenderer>();
            foreach (var rend in renderers)
            {
                // Child renderers take consecutive orders from the base, so more than five
                // children run into the next layer's band.
                rend.sortingOrder = sortOrder++;
            }
        }

        
    }
}
