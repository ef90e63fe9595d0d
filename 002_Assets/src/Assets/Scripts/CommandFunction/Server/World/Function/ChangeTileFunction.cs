/*
 * Forwards a tile change at one position on one layer to the field component, using the given tile
 * index.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// タイルを変更するFunction
    /// </summary>
    public class ChangeTileFunction : GameCommandFunction<Server.ChangeTileCommand>
    {
        protected override void OnExecute(Server.ChangeTileCommand command)
        {
            GameStateComp.FieldComp.ChangeTile(command.Layer, command.Position, command.Index);
        }
    }
}
