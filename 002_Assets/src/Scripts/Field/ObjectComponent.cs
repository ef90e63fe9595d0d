using UnityEngine;
using GameModel;

public class ObjectComponent : FieldElementComponent
{
    protected override void OnAwake()
    {
        gameObject.GetComponentInChildren<FieldSortComponent>().Initialize(FieldData.Layer.Deco);
    }
}
