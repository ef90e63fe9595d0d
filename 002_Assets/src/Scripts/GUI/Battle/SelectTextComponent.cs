/*
 * List row that shows a plain string as its text.
 */
using UnityEngine;

public class SelectTextComponent : SelectElementComponent<string>
{
    public override void UpdateView(string elem)
    {
        MainText.text = elem;
    }
}
