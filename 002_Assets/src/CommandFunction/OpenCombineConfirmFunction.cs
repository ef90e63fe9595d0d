/*
 * Shows an enhancement confirmation window listing the item, the required skill, material, cost
 * and success rate, and starts the enhancement when the player selects it. The window group is
 * kept in a field so StartCombine can close it before sending the start request to the server.
 */
using UnityEngine;
using Client;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// 強化確認を開く機能
    /// </summary>
    public class OpenCombineConfirmFunction : GameCommandFunction<OpenCombineConfirmCommand>
    {
        private StackWindowGroup m_group = null;

        protected override void OnExecute(OpenCombineConfirmCommand command)
        {
            m_group = new StackWindowGroup();

            var item = command.Item;
            var combine = command.CombineInfo;
            var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(combine.MaterialTypeId);

            var window = new ListWindow("強化確認", 280, 185);
            window.Add(new SelectPairUIElement("アイテム", item.Name, null));
            // SkillValue is scaled by 0.1 and shown without decimals, so a value of 120 appears as
            // 12.
            window.Add(new SelectPairUIElement("必要技量", ConversionTypeUtils.SkillToString(combine.SkillType) + " x " + (combine.SkillValue * 0.1f).ToString("F0"), null));
            window.Add(new SelectPairUIElement("素材", note.Name + " x " + combine.MaterialCount, null));
            window.Add(new SelectPairUIElement("費用", combine.Price + " GP", null));
            window.Add(new SelectPairUIElement("成功率", combine.SuccessRate + " %", null));
            window.Add(new BorderUIElement());
            window.Add(new SimpleSelectUIElement("強化を行う", () =>
            {
                StartCombine(item);
            }));

            m_group.Add(window);
            UIFactory.Instance.Create(m_group);
        }

        private void SelectCombineSupportItemMenu(SelectPairUIElement elem)
        {
            UIFactory.ShowSimplePopup("補助素材選択", "現在利用できる補助素材がありません。", null);
        }

        private void StartCombine(ItemView item)
        {
            // Backs out of the confirmation group first, so it is gone before StartCombineCommand
            // is sent with the item's Id.
            m_group.Back();
            SendCommand(new StartCombineCommand(item.Id));
        }
    }
}
