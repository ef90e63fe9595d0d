/*
 * Has no members, so an instance carries no payload beyond its type.
 */
using ProtoBuf;

namespace Server
{
    /// <summary>
    /// 倉庫システムを開くコマンド
    /// </summary>
    [ProtoContract]
    public class OpenStorageCommand : ICommand
    {
        public OpenStorageCommand() { }
    }
}
