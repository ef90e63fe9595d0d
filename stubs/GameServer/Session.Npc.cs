// Stand-in for the game server (not the real one): the NPC services: ability teacher, shop, inn, storage, status
// bonus reset, class change, workshop and cooking.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>What an ability level-up costs in SP.</summary>
        private const int ABILITY_LEVEL_SP = 1;

        private void SendMoney()
        {
            Send(new Server.UpdateStatusCommand(Character.ElementId, StatusType.MONEY, Character.Status[StatusType.MONEY]));
        }

        /// <summary>Takes the money, if the character has it.</summary>
        private bool Pay(int price)
        {
            var money = Character.Status[StatusType.MONEY];
            if (money.Value < price)
            {
                return false;
            }
            money.Initialize(money.Value - price, money.Max);
            SendMoney();
            return true;
        }

        private void Earn(int amount)
        {
            var money = Character.Status[StatusType.MONEY];
            money.Initialize(money.Value + amount, money.Max);
            SendMoney();
        }

        private void UpAbilityLevel(Client.UpAbilityLevelCommand command)
        {
            var ability = Character.Abilities.FirstOrDefault(a => a.Id == command.AbilityId);
            var sp = Character.Status[StatusType.SP];
            if (ability == null || sp.Value < ABILITY_LEVEL_SP)
            {
                Send(new Server.ShowDialogCommand("技術講師", "SPが足りないようだ。"));
                return;
            }
            sp.Initialize(sp.Value - ABILITY_LEVEL_SP, sp.Max);
            int level = ability.Name.Contains('+') ? int.Parse(ability.Name.Split('+')[1]) + 1 : 1;
            ability.Name = World.AbilityTypes[ability.Id].Name + "+" + level;
            Send(new Server.AbilityListCommand(Character.Abilities.ToArray()));
            Send(new Server.UpdateStatusCommand(Character.ElementId, StatusType.SP, sp));
        }

        /// <summary>What the shop sells; the herb is at half price.</summary>
        private List<ShopItemView> ShopGoods()
        {
            return World.Prices.Select(p => new ShopItemView
            {
                Id = p.Key, TypeId = p.Key, Name = World.ItemTypes[p.Key].Name, OriginalPrice = p.Value,
                DiscountPrice = p.Key == 1 ? p.Value / 2 : 0, CanMultiSelect = World.ItemTypes[p.Key].IsOverlap,
            }).ToList();
        }

        /// <summary>The shop's goods, and the character's own items (not worn) that it buys back at half.</summary>
        public void OpenShop()
        {
            var sellable = Character.Items.Where(i => !Character.Equips.ContainsValue(i.Id) && World.Prices.ContainsKey(i.TypeId))
                .Select(i => new ShopItemView
                {
                    Id = i.Id, TypeId = i.TypeId, Name = i.Name, OriginalPrice = World.Prices[i.TypeId] / 2, CanMultiSelect = i.IsOverlap,
                }).ToList();
            Send(new Server.ShopListCommand(ShopGoods(), sellable));
        }

        private void BuyItem(Client.BuyItemCommand command)
        {
            var good = ShopGoods().FirstOrDefault(g => g.TypeId == command.TypeId);
            if (good != null && command.Count > 0 && Pay(good.GetRealBuyPrice() * command.Count))
            {
                var item = World.NewItem(command.TypeId, good.CanMultiSelect ? command.Count : 1);
                Character.AddItem(item);
                Send(new Server.AddItemCommand(item));
                Send(new Server.PlaySECommand(Sound.SE.MONEY));
            }
        }

        private void SellItem(Client.SellItemCommand command)
        {
            var item = Character.Items.FirstOrDefault(i => i.Id == command.Id);
            if (item == null || command.Count <= 0 || command.Count > item.Count || !World.Prices.ContainsKey(item.TypeId))
            {
                return;
            }
            Send(new Server.UpdateItemCommand(Character.RemoveItem(item, command.Count)));
            Earn(World.Prices[item.TypeId] / 2 * command.Count);
        }

        private void UseInn()
        {
            if (Pay(World.INN_PRICE))
            {
                foreach (var type in new[] { StatusType.HP, StatusType.AP })
                {
                    var status = Character.Status[type];
                    status.Initialize(status.Max, status.Max);
                    Send(new Server.UpdateStatusCommand(Character.ElementId, type, status));
                }
                Send(new Server.PlaySECommand(Sound.SE.INN));
            }
            // the client asks for no next step after a stay: the inn goes on by itself
            ExecuteNextNpcAction();
        }

        private void PullStorage(Client.PullStorageCommand command)
        {
            var stored = Character.Storage.FirstOrDefault(i => i.Id == command.Id);
            if (stored == null || command.Count <= 0 || command.Count > stored.Count)
            {
                return;
            }
            stored.Count -= command.Count;
            if (stored.Count == 0)
            {
                Character.Storage.Remove(stored);
            }
            var item = World.NewItem(stored.TypeId, command.Count);
            Character.AddItem(item);
            Send(new Server.AddItemCommand(item));
        }

        private void AddStorage(Client.AddStorageCommand command)
        {
            var item = Character.Items.FirstOrDefault(i => i.Id == command.Id);
            if (item == null || command.Count <= 0 || command.Count > item.Count || Character.Equips.ContainsValue(item.Id))
            {
                return;
            }
            var stored = item.Clone();
            stored.Count = command.Count;
            Character.RemoveItem(item, command.Count);
            var stack = stored.IsOverlap ? Character.Storage.FirstOrDefault(i => i.TypeId == stored.TypeId) : null;
            if (stack != null)
            {
                stack.Count += stored.Count;
            }
            else
            {
                Character.Storage.Add(stored);
            }
        }

        public void OpenResetMenu()
        {
            Send(new Server.OpenResetMenuCommand(Character.ResetCount + 1, World.RESET_PRICE));
        }

        private void ResetStatusBonus()
        {
            if (!Pay(World.RESET_PRICE))
            {
                return;
            }
            Character.ResetCount++;
            Character.SubStatus[SubStatusType.STATUS_BONUS_POINT] += Character.BonusDict.Values.Sum();
            foreach (var bonus in Character.BonusDict)
            {
                RaiseStatus(bonus.Key, -bonus.Value);
            }
            Character.BonusDict.Clear();
            Send(new Server.StatusBonusListCommand(Character.BonusDict));
            SendSubStatus();
        }

        private void ChangeClass(Client.ChangeClassCommand command)
        {
            Character.ClassType = command.ClassType;
            SendToField(new Server.ChangeClassCommand(Character.ElementId, command.ClassType));
            Send(new Server.AbilityListCommand(Character.Abilities.ToArray()));
            Send(new Server.StatusCommand(new UnitStatusView { Status = Character.Status }));
        }

        private void GetCombineInfo(Client.GetCombineInfoCommand command)
        {
            var item = Character.Items.FirstOrDefault(i => i.Id == command.Id);
            if (item != null)
            {
                Send(new Server.OpenCombineConfirmCommand(item, CombineInfo(item)));
            }
        }

        /// <summary>What enhancing the item asks: a first enhancement always works, a second never does.</summary>
        private static CombineInfo CombineInfo(ItemView item)
        {
            return new CombineInfo
            {
                Price = 50, MaterialTypeId = 4, MaterialCount = 1, SkillType = SkillType.USE_FINE_SWORD, SkillValue = 100,
                SuccessRate = item.CombineBonusValue == 0 ? 100 : 0,
            };
        }

        private void StartCombine(Client.StartCombineCommand command)
        {
            var item = Character.Items.FirstOrDefault(i => i.Id == command.ItemId);
            if (item == null)
            {
                return;
            }
            var info = CombineInfo(item);
            var material = Character.Items.FirstOrDefault(i => i.TypeId == info.MaterialTypeId);
            if (material == null || material.Count < info.MaterialCount || !Pay(info.Price))
            {
                Send(new Server.CombineResultCommand(false, "素材かGPが足りません。"));
                return;
            }
            Send(new Server.UpdateItemCommand(Character.RemoveItem(material, info.MaterialCount)));
            bool isSuccess = info.SuccessRate == 100;
            if (isSuccess)
            {
                item.CombineBonusType = SubStatusType.ATK;
                item.CombineBonusValue = 1;
                Send(new Server.UpdateItemCommand(item));
            }
            Send(new Server.CombineResultCommand(isSuccess, isSuccess ? item.Name + "の攻撃力が1上がった。" : item.Name + "はこれ以上強くならなかった。"));
        }

        private void RequestCooking(Client.RequestCookingCommand command)
        {
            var recipe = World.Recipes.FirstOrDefault(r => r.CreateItemTypeId == command.ItemId);
            var material = recipe == null ? null : Character.Items.FirstOrDefault(i => i.TypeId == recipe.MaterialItemTypeId);
            if (material != null && material.Count >= recipe.Count)
            {
                Send(new Server.UpdateItemCommand(Character.RemoveItem(material, recipe.Count)));
                var cooked = World.NewItem(recipe.CreateItemTypeId);
                Character.AddItem(cooked);
                Send(new Server.AddItemCommand(cooked));
            }
            Send(new Server.WaitResultCommand(WaitResultType.COOKING));
        }
    }
}
