/*
 * Calls UpdateHead with the command's item id on the field element with the given id, treated as a
 * unit; when no element has that id, the command is ignored.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// 頭装備取得処理.
    /// </summary>
    public class UpdateHeadFunction : GameCommandFunction<UpdateHeadCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(UpdateHeadCommand command)
        {
            var elem = this.FieldComp.GetElementById(command.ElementId);
            if (elem == null)
            {
                return;
            }
            var unit = elem as UnitComponent;
            unit.UpdateHead(command.ItemId);
        }
    }
}
