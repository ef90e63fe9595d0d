/// <summary>
/// Holds tag name constants; the only tag has a value equal to its own name.
/// </summary>
public static class Tags
{
    public const string DEFAULT_ROOT_CANVAS_CHILD = "DEFAULT_ROOT_CANVAS_CHILD";
}
