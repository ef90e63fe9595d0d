/*
 * On awake, sorts the first child sort component onto the upper ground layer.
 */
using UnityEngine;

public class ObjectComponent : FieldElementComponent
{
    protected override void OnAwake()
    {
        gameObject.GetComponentInChildren<FieldSortComponent>().Initialize(FieldData.Layer.GROUND_UPPER);
    }
}
