/*
 * Fills this object with one copy of the textElement prefab per string, in list order, setting
 * each copy's Text and numbering its SelectElementComponent Index from 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class ListComponent : MonoBehaviour
    {
        [SerializeField]
        GameObject textElement;

        public void Initialize(List<string> elements)
        {
            int i = 0;
            foreach(var e in elements)
            {
                var obj = ResourceLoader.CreateObject(textElement);
                // Passing false keeps the copy's local layout values instead of preserving its
                // world position under the new parent.
                obj.transform.SetParent(transform, false);
                obj.GetComponent<SelectElementComponent>().Index = i;
                obj.GetComponent<Text>().text = e;
                i++;
            }
        }
    }
}
