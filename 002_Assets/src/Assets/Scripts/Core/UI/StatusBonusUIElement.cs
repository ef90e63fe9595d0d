/*
 * Status bonus element whose Start and Update methods have empty bodies.
 */
using UnityEngine.UI;
using UnityEngine;

public class StatusBonusUIElement : MonoBehaviour {
    
	void Start () {

    }
	
	void Update () {
	
	}
}
