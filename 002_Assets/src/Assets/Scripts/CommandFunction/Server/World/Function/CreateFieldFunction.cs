/*
 * Builds a new field from the server's data, after first destroying all stacked UIs so no menu
 * stays open over the new field.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// フィールド生成を通知するFunction
    /// </summary>
    public class CreateFieldFunction : GameCommandFunction<Server.CreateFieldCommand>
    {
        protected override void OnExecute(Server.CreateFieldCommand command)
        {
            // フィールドを生成する
            StackUI.DestroyAll();
            GameStateComp.CreateField(command.FieldData);
        }
    }
}
