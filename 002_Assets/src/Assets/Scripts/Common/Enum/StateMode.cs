/// <summary>
/// Top-level state modes in the order TITLE, LOBBY, GAME, valued 0 to 2.
/// </summary>
public enum StateMode
{
    TITLE,
    LOBBY,
    GAME,
}
