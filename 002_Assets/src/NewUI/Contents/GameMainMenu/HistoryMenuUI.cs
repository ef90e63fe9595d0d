/*
 * Two-entry submenu that stacks either the enemy list screen or the item list screen; it holds no
 * other state or callback.
 */
using UnityEngine;

namespace NewUI
{
    public class HistoryMenuUI : TextMenuUI
    {
        static readonly string[] MENU =
        {
            "まもの図鑑",
            "アイテム図鑑",
        };

        public HistoryMenuUI() : base("旅の記録")
        {
            Initialize(MENU);
        }

        protected override void OnSelect(int selectIndex)
        {
            switch (selectIndex)
            {
                case (0):
                    UIManager.Instance.CreateStackUI(new EnemyHistoryUI());
                    break;
                case (1):
                    UIManager.Instance.CreateStackUI(new ItemHistoryUI());
                    break;
            }
        }
    }
}
