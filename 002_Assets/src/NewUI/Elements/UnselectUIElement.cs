/// <summary>
/// An element that is never selectable; every selection member throws NotSupportedException, so
/// callers check CanSelect first.
/// </summary>
public abstract class UnselectUIElement : UIElement
{
    public override bool CanSelect { get { return false; } }
    public override void Activate() { throw new System.NotSupportedException(); }
    public override void Deactivate() { throw new System.NotSupportedException(); }
    public override bool IsUpSelect { get { throw new System.NotSupportedException(); } }
    public override void Click() { throw new System.NotSupportedException(); }
}
