/// <summary>
/// Implemented by elements that can return an ItemView.
/// </summary>
public interface ItemElement
{
    ItemView GetItem();
}
