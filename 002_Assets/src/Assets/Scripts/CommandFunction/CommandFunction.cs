/// <summary>
/// サーバから来たコマンドを処理する関数の基底.
/// </summary>
/// <typeparam name="T">処理するコマンド.</typeparam>
public abstract class CommandFunction<T> : ICommandFunction where T : ICommand
{
    /// <summary>操作中のユニット.</summary>
    public UnitComponent UnitComp { get; set; }

    /// <summary>
    /// 実行.
    /// </summary>
    public void Execute(ICommand command)
    {
        OnExecute((T)command);
    }

    /// <summary>
    /// コマンドごとの処理.
    /// </summary>
    protected abstract void OnExecute(T command);

    /// <summary>
    /// サーバにコマンドを送ります.
    /// </summary>
    protected void SendCommand(ICommand command)
    {
        NetworkComponent.Instance.SendCommand(command);
    }
}
