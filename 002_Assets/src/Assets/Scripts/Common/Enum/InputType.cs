/// <summary>
/// Distinguishes chat input from normal input; the members take the default values 0 and 1.
/// </summary>
public enum InputType
{
    CHAT,
    NORMAL
}
