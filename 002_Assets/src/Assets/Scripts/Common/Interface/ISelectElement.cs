/*
 * Contract for selectable list entries: a main Text label plus Select and Release calls.
 */
using UnityEngine.UI;

public interface ISelectElement
{
    Text MainText { get; set; }
    void Select();
    void Release();
}
