/*
 * On Start, fills the player name and class labels from the view of UnitController.UnitComp, read
 * as ElementView.Player, with the class turned into display text by ConversionTypeUtils.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusMenuComponent : MonoBehaviour {

    protected void Start() {

        UnitComponent unitComp = UnitController.UnitComp;
        gameObject.GetComponentInNamedChild<Text>("PlayerNameText").text = (unitComp.View as ElementView.Player).Name;
        gameObject.GetComponentInNamedChild<Text>("ClassTypeText").text 
            = ConversionTypeUtils.ClassToDisplay((unitComp.View as ElementView.Player).PlayerClassType);
    }
}
