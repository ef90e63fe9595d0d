/*
 * Builds the child text list with SelectElement as its row callback, and that method takes no
 * action for any index it receives.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegisterUserShopComponent : StackUI {

    public void Initialize() {
        var listComp = this.gameObject.GetComponentInChildren<TextListComponent>();
        listComp.CreateByDefault(SelectElement);        
    }

    private void SelectElement(int index) {
        switch (index) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
        }
    }
}
