/*
 * Builds a selectable list of units from the TargetUnitListElement prefab and passes each unit and
 * the IsBattle flag to its element.
 */
using UnityEngine;

public class UnitListComponent : SelectListComponent<UnitComponent, SelectUnitComponent>
{
    protected override string DefaultElementPrefabPath
    {
        get
        {
            return "Prefabs/UI/Battle/TargetUnitListElement";
        }
    }

    public bool IsBattle
    {
        get; set;
    }

    protected override void OnCreatedElement(SelectUnitComponent elemComp, UnitComponent elem)
    {
        // IsBattle is copied only when an element is created, so changing it later leaves existing
        // elements as they are.
        elemComp.IsBattle = IsBattle;
        elemComp.UpdateView(elem);
    }
}
