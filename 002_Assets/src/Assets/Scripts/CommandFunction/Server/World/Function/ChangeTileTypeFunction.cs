/*
 * Sets the tile type at one position on the field component's Field object.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// タイルの種類を変更するFunction
    /// </summary>
    public class ChangeTileTypeFunction : GameCommandFunction<Server.ChangeTileTypeCommand>
    {
        protected override void OnExecute(Server.ChangeTileTypeCommand command)
        {
            GameStateComp.FieldComp.Field.SetTileType(command.Position, command.Type);   
        }
    }
}
