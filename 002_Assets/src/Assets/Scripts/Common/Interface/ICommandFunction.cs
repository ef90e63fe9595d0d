/// <summary>
/// Contract for command handlers: a settable bound unit plus an Execute method that takes an
/// untyped command.
/// </summary>
public interface ICommandFunction
{
    UnitComponent UnitComp { get; set; }
    void Execute(ICommand command);
}
