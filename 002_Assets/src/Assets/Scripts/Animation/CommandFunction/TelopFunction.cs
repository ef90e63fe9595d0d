/*
 * Handles a telop command by building the telop UI, writing the command's text into its child
 * named MainText, and attaching a DelayDestroyComponent set to six seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Server;

namespace CommandFunction
{
    public class TelopFunction : GameCommandFunction<TelopCommand>
    {
        protected override void OnExecute(TelopCommand command)
        {
            var ui = new OldBaseUI(GUIPrefabPath.TELOP_UI, false);
            var message = ui.GameObject.GetComponentInNamedChild<Text>("MainText", false);
            message.text = command.Text;

            ui.GameObject.AddComponent<DelayDestroyComponent>().Initialize(System.TimeSpan.FromSeconds(6));
        }
    }
}
