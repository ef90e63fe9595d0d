/*
 * Serializable command whose publicly settable list holds cooking recipes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenCookingTableCommand : ICommand
    {
        [ProtoMember(1)]
        public List<CookingRecipe> CookingMenu { get; set; }
    }
}
