// Stand-in for the game server (not the real one): a small field with its elements and warps, in memory.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Field
    {
        public FieldData Data { get; set; }

        /// <summary>The NPCs, items on the ground, warp points and enemies (not the players).</summary>
        public List<ElementView.Element> Elements { get; } = new List<ElementView.Element>();

        /// <summary>The items lying on the ground, by the id of their MapItem element.</summary>
        public Dictionary<int, ItemView> Items { get; } = new Dictionary<int, ItemView>();

        /// <summary>What an NPC does when talked to: the steps of its script, one a turn.</summary>
        public Dictionary<int, Script> Scripts { get; } = new Dictionary<int, Script>();

        /// <summary>Warp tiles: the position here, and the field and position it leads to.</summary>
        public Dictionary<int, (int FieldId, int Position)> Warps { get; } = new Dictionary<int, (int, int)>();

        public int Id => Data.FieldId;

        public ElementView.Element ElementAt(int position)
        {
            return Elements.FirstOrDefault(e => e.Position == position);
        }
    }
}
