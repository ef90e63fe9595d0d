/*
 * Calls UpdateDecoHead with the command's item id on the field element with the given id, treated
 * as a unit; an unknown element id is ignored.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// 装飾頭取得処理.
    /// </summary>
    public class UpdateDecoHeadFunction : GameCommandFunction<UpdateDecoHeadCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(UpdateDecoHeadCommand command)
        {
            var elem = this.FieldComp.GetElementById(command.ElementId);
            if (elem == null)
            {
                return;
            }
            var unit = elem as UnitComponent;
            unit.UpdateDecoHead(command.ItemId);
        }
    }
}
