/*
 * Sets up a map item on the field with the base element setup, then sorts it on the upper ground
 * layer.
 */
using UnityEngine;

public class MapItemComponent : FieldElementComponent
{
    protected override void OnAwake()
    { }

    public override void Initialize(ElementView.Element view)
    {
        base.Initialize(view);
        gameObject.GetComponent<FieldSortComponent>().Initialize(FieldData.Layer.GROUND_UPPER);
    }
}
