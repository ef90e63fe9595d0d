/// <summary>
/// Declares an empty class with no fields, methods or behavior.
/// </summary>
public class ImportModifier
{
}
