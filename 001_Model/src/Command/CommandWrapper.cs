using ProtoBuf;

/// <summary>
/// 通信に使われるコマンド.
/// </summary>
[ProtoContract]
public class CommandWrapper
{
    /// <summary>ラップしたコマンド.</summary>
    [ProtoMember(1)]
    public ICommand Command
    {
        get;
        set;
    }

    /// <summary>プロトバフの為に必要なコンストラクタ.</summary>
    public CommandWrapper()
    {
    }

    /// <summary>
    /// コマンドをラップさせたコンストラクタ.
    /// </summary>
    /// <param name="command">コマンド.</param>
    public CommandWrapper(ICommand command)
    {
        Command = command;
    }
}
