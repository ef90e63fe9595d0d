/*
 * Groups four small protobuf messages: one book id to add, one item view to add, a list of book
 * ids, and one item view to update.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class AddItemBookCommand : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; private set; }

        public AddItemBookCommand() { }

        public AddItemBookCommand(int id) {
            Id = id;
        }
    }

    /// <summary>
    /// AddItemCommand and UpdateItemCommand below have the same single ItemView field; only the
    /// type tells them apart.
    /// </summary>
    [ProtoContract]
    public class AddItemCommand : ICommand
    {
        [ProtoMember(1)]
        public ItemView View { get; private set; }

        public AddItemCommand() { }

        public AddItemCommand(ItemView view)
        {
            View = view;
        }
    }
    /// <summary>
    /// The Ids array is stored by reference; each class here numbers its own fields from 1.
    /// </summary>
    [ProtoContract]
    public class ItemBookCommand : ICommand
    {
        [ProtoMember(1)]
        public int[] Ids { get; private set; }

        public ItemBookCommand() { }

        public ItemBookCommand(int[] ids)
        {
            Ids = ids;
        }


    }

    [ProtoContract]
    public class UpdateItemCommand : ICommand
    {
        [ProtoMember(1)]
        public ItemView View { get; private set; }

        public UpdateItemCommand() { }

        public UpdateItemCommand(ItemView view) {
            View = view;
        }
    }
}
