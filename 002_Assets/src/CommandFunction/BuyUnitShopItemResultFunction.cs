/*
 * Shows a market popup for the outcome of a unit-shop purchase, with an empty close callback in
 * both cases.
 */
using UnityEngine;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// 購入結果のコマンド機能
    /// </summary>
    public class BuyUnitShopItemResultFunction : GameCommandFunction<BuyUnitShopItemResultCommand>
    {
        /// <summary>
        /// 購入結果のコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">購入結果のコマンド</param>
        protected override void OnExecute(BuyUnitShopItemResultCommand command)
        {
            if (command.IsSuccess)
            {
                UIFactory.ShowSimplePopup("マーケット", "アイテムを購入しました。", () =>
                {
                
                });
            }
            else
            {
                // Every failure shares this one text, which tells the player the item may already
                // have been bought.
                UIFactory.ShowSimplePopup("マーケット", "購入に失敗しました。\n既に購入されている場合があります。", () =>
                {
                
                });
            }
        }
    }
}
