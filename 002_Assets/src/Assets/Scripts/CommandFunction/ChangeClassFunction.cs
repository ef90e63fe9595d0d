/*
 * Changes a field unit's player class to the class in the server command; the element is found by
 * id, and an unknown id makes the command do nothing.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// クラス変更.
    /// </summary>
    public class ChangeClassFunction : GameCommandFunction<ChangeClassCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(ChangeClassCommand command)
        {
            var elem = this.FieldComp.GetElementById(command.ElementId);
            if (elem == null)
            {
                return;
            }
          
            (elem as UnitComponent).ChangePlayerClassType(command.ClassType);
        }
    }
}
