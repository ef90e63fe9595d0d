/*
 * Serializable command that turns a list of item views into an array for sending.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    /// <summary>
    /// 倉庫に入っているアイテム群のデータ送信用コマンド
    /// </summary>
    [ProtoContract]
    public class StorageItemsCommand : ICommand
    {
        /// <summary>
        /// 倉庫アイテムデータ
        /// </summary>
        [ProtoMember(1)]
        public ItemView[] Views { get; private set; }

        public StorageItemsCommand() { }

        public StorageItemsCommand(List<ItemView> views)
        {
            // ToArray copies the list, so later edits to it don't reach Views, and a null list
            // throws here.
            Views = views.ToArray();
        }
    }

}
