/// <summary>
/// ゲーム中に使う関数の基底. 状態では絞りません.
/// </summary>
/// <typeparam name="T">処理するコマンド.</typeparam>
public abstract class GameCommandFunction<T> : CommandFunction<T> where T : ICommand
{
    /// <summary>ゲーム状態.</summary>
    protected GameStateComponent GameStateComp
    {
        // Fetched from the singleton on every access and never cached, so it always reflects the
        // current game state.
        get { return StateManagerComponent.Instance.GameStateComp; }
    }

    /// <summary>フィールド.</summary>
    protected FieldComponent FieldComp
    {
        // Yields null instead of throwing when no game state exists.
        get { return GameStateComp != null ? GameStateComp.FieldComp : null; }
    }
}
