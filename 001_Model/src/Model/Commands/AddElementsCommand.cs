/*
 * Carries element views as protobuf field 1, built either from one view or from an existing array.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class AddElementsCommand : ICommand
    {
        [ProtoMember(1)]
        public ElementView.Element[] Views { get; private set; }


        public AddElementsCommand() { /* 何もしない */ }
        
        public AddElementsCommand(ElementView.Element view)
        {
            // Wraps a single view in a one-element array; a null view still gives an array of
            // length 1.
            Views = new List<ElementView.Element>(1){view}.ToArray();
        }

        public AddElementsCommand(ElementView.Element[] views)
        {
            Views = views;
        }
    }
}
