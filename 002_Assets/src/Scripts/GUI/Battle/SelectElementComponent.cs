/*
 * Base for list rows that each display one element of type T and mark selection by recoloring
 * MainText: yellow when selected, white when released.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class SelectElementComponent<T> : MonoBehaviour, ISelectElement
{
    public virtual Text MainText { get; set; }

    protected void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
        MainText = gameObject.GetComponentInChildren<Text>();
    }

    public void Select()
    {
        MainText.color = Color.yellow;
    }

    public void Release()
    {
        MainText.color = Color.white;
    }

    public abstract void UpdateView(T elem);
}
