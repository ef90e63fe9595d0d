/// <summary>
/// A non-selectable element that only places the prefab given at construction; it has nothing to
/// look up or redraw.
/// </summary>
public class SimpleUIElement : UnselectUIElement
{
    public override string PrefabPath { get { return m_prefabPath; } }

    private readonly string m_prefabPath = "";

    public SimpleUIElement(string prefab) { m_prefabPath = prefab; }

    protected override void OnInitialize() { }

    public override void Refresh() { }
}
