/*
 * Drives the battle menu for the controlled unit. AddUnit and RemoveUnit keep the two team lists
 * and the member display in step. OnUpdate opens the command list once the unit's turn flag is
 * set; each command either sends an action at once or opens one sub list (ability, item or target)
 * that ends in SendAction. m_isInput and m_subList carry menu state between frames, and SendAction
 * resets both so the next turn starts at the command list. Initialize must run first, because the
 * other methods use the child lists it looks up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 戦闘メニュー. 戦闘の参加者を表示し、自分のターンが来たら行動を選ばせてサーバに送ります.
/// </summary>
public class BattleController : StackUI
{
    /// <summary>コマンドの並び. 添字がそのまま選択肢の番号です.</summary>
    private static readonly List<string> COMMANDS = new List<string> { "こうげき", "アビリティ", "アイテム", "ぼうぎょ", "にげる" };

    /// <summary>味方.</summary>
    private readonly List<UnitComponent> m_players = new List<UnitComponent>();

    /// <summary>敵.</summary>
    private readonly List<UnitComponent> m_enemies = new List<UnitComponent>();

    /// <summary>参加者の表示.</summary>
    private UnitListComponent m_memberList;

    /// <summary>コマンド選択.</summary>
    private TextListComponent m_commandList;

    /// <summary>対象選択.</summary>
    private UnitListComponent m_targetList;

    /// <summary>アビリティ選択.</summary>
    private AbilityListComponent m_abilityList;

    /// <summary>アイテム選択.</summary>
    private ItemListComponent m_itemList;

    /// <summary>行動を選んでいる最中かどうか.</summary>
    private bool m_isInput;

    /// <summary>今開いている選択肢. キャンセルでコマンド選択に戻ります.</summary>
    private GameObject m_subList;

    /// <summary>
    /// 戦闘が終わるまで閉じません. キャンセルは選択肢を閉じてコマンド選択に戻ります.
    /// </summary>
    public override bool CanBack
    {
        // Always false; the setter discards any value.
        get { return false; }
        set { }
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public void Initialize()
    {
        // Children are found by name, so these names must match the child objects in the prefab.
        m_memberList = gameObject.GetComponentInNamedChild<UnitListComponent>("MemberList");
        m_commandList = gameObject.GetComponentInNamedChild<TextListComponent>("CommandList");
        m_targetList = gameObject.GetComponentInNamedChild<UnitListComponent>("TargetList");
        m_abilityList = gameObject.GetComponentInNamedChild<AbilityListComponent>("AbilityList");
        m_itemList = gameObject.GetComponentInNamedChild<ItemListComponent>("ItemList");

        m_memberList.IsBattle = true;
        m_memberList.IsLock = true;
        m_targetList.IsBattle = true;
        m_itemList.IsBattle = true;

        // The member display starts empty with a no-op selection callback; RefreshMembers fills it
        // later through UpdateView.
        m_memberList.Create(new List<UnitComponent>(), index => { });
        m_commandList.gameObject.SetActive(false);
        // Hides all three sub lists and clears m_subList, so no cancel is pending.
        CloseSubList();
    }

    /// <summary>
    /// 参加者を追加します.
    /// </summary>
    public void AddUnit(BattleTeamType teamType, int unitId)
    {
        var unit = StateManagerComponent.Instance.GameStateComp.FieldComp.GetElementById(unitId) as UnitComponent;
        var units = GetTeam(teamType);
        // Non-units and unknown ids give null and are ignored, as is a unit already in the team,
        // so repeated adds keep one entry.
        if (unit == null || units.Contains(unit))
        {
            return;
        }
        units.Add(unit);
        RefreshMembers();
    }

    /// <summary>
    /// 参加者を外します.
    /// </summary>
    public void RemoveUnit(BattleTeamType teamType, int unitId)
    {
        // Drops the unit with that id and also any null entries; Unity's == treats destroyed
        // components as null, so units whose objects are gone are removed as well.
        GetTeam(teamType).RemoveAll(unit => unit == null || unit.ElementId == unitId);
        RefreshMembers();
    }

    /// <summary>
    /// 自分のターンが来たらコマンドを出します.
    /// </summary>
    protected override void OnUpdate()
    {
        var unitComp = UnitController.UnitComp;
        // Nothing happens until the controlled unit exists and has its battle turn flag set.
        if (unitComp == null || !unitComp.IsBattleTurn)
        {
            return;
        }

        // On the first frame of a turn, the commands are shown and unlocked once, and the method
        // returns so cancel is not checked in the same frame.
        if (!m_isInput)
        {
            m_isInput = true;
            m_commandList.gameObject.SetActive(true);
            m_commandList.IsLock = false;
            m_commandList.Create(COMMANDS, OnSelectCommand);
            return;
        }

        // On later frames, cancel acts only while a sub list is open; it closes the sub list and
        // re-enables command choice.
        if (m_subList != null && Input.GetKeyDown(KeyConfig.CANCEL))
        {
            CloseSubList();
            m_commandList.IsLock = false;
        }
    }

    /// <summary>
    /// コマンドを選んだ時.
    /// </summary>
    private void OnSelectCommand(int index)
    {
        var self = UnitController.UnitComp;
        // Cases follow the order of COMMANDS: 0 attack, 1 ability, 2 item, 3 guard, 4 escape.
        // Reordering the list without changing the cases changes which action each entry sends.
        // Any other index does nothing.
        switch (index)
        {
            case 0:
                SelectTarget(m_enemies, target => SendAction(new Client.BattleActionCommand(target.ElementId, BattleActionType.ATTACK)));
                break;
            case 1:
                OpenSubList(m_abilityList.gameObject);
                m_abilityList.Create(self.Abilities.ToList(), OnSelectAbility);
                break;
            case 2:
                OpenSubList(m_itemList.gameObject);
                // Only items usable in battle are offered; OnSelectItem rebuilds this same sorted
                // and filtered list to map the index back to an item.
                m_itemList.Create(self.Inventory.GetSortedItems().Where(item => item.CanUseBattle).ToList(), OnSelectItem);
                break;
            case 3:
                // Guard and escape target the unit itself and are sent at once, with no sub list.
                SendAction(new Client.BattleActionCommand(self.ElementId, BattleActionType.GUARD));
                break;
            case 4:
                SendAction(new Client.BattleActionCommand(self.ElementId, BattleActionType.ESCAPE));
                break;
        }
    }

    /// <summary>
    /// アビリティを選んだ時. 対象を選んでから送ります.
    /// </summary>
    private void OnSelectAbility(int index)
    {
        var self = UnitController.UnitComp;
        var ability = self.Abilities[index];
        // The ability is captured, so the command carries the id of the ability picked here for
        // whichever target is picked later.
        System.Action<UnitComponent> send = target => SendAction(
            new Client.BattleActionCommand(target.ElementId, BattleActionType.ABILITY) { AbilityId = ability.Id });

        // SELF sends at once, ENEMY offers the enemies, and any other target type offers players
        // followed by enemies.
        if (ability.TargetType == TargetUnitType.SELF)
        {
            send(self);
        }
        else if (ability.TargetType == TargetUnitType.ENEMY)
        {
            SelectTarget(m_enemies, send);
        }
        else
        {
            SelectTarget(m_players.Concat(m_enemies).ToList(), send);
        }
    }

    /// <summary>
    /// アイテムを選んだ時. 使う相手を選んでから送ります.
    /// </summary>
    private void OnSelectItem(int index)
    {
        // The index is valid only while the inventory's sorted, battle-usable list matches the one
        // the item menu was built from.
        var item = UnitController.UnitComp.Inventory.GetSortedItems().Where(elem => elem.CanUseBattle).ToList()[index];
        // Items are offered only to allies.
        SelectTarget(m_players, target => SendAction(
            new Client.BattleActionCommand(target.ElementId, BattleActionType.ITEM) { ItemId = item.Id }));
    }

    /// <summary>
    /// 対象を選ばせます.
    /// </summary>
    private void SelectTarget(List<UnitComponent> targets, System.Action<UnitComponent> callback)
    {
        // Null or destroyed units are dropped first, and the callback indexes this filtered list,
        // so with targets [A, null, B] index 1 selects B.
        var units = targets.Where(unit => unit != null).ToList();
        // If no one can be chosen, the commands are unlocked so another can be picked, and no sub
        // list opens.
        if (units.Count == 0)
        {
            m_commandList.IsLock = false;
            return;
        }
        OpenSubList(m_targetList.gameObject);
        m_targetList.Create(units, index => callback(units[index]));
    }

    /// <summary>
    /// 選択肢を開いてコマンド選択を止めます.
    /// </summary>
    private void OpenSubList(GameObject list)
    {
        // Closing first keeps at most one sub list visible; the commands stay locked while it is
        // open.
        CloseSubList();
        m_commandList.IsLock = true;
        m_subList = list;
        m_subList.SetActive(true);
    }

    /// <summary>
    /// 開いている選択肢を閉じます.
    /// </summary>
    private void CloseSubList()
    {
        // All three are hidden whatever was open, so this can also be called when none is open.
        m_targetList.gameObject.SetActive(false);
        m_abilityList.gameObject.SetActive(false);
        m_itemList.gameObject.SetActive(false);
        m_subList = null;
    }

    /// <summary>
    /// 行動を送ってターンを終えます.
    /// </summary>
    private void SendAction(Client.BattleActionCommand command)
    {
        NetworkComponent.Instance.SendCommand(command);
        // Clearing the turn flag makes OnUpdate return early until the flag is set again;
        // resetting m_isInput makes the next turn rebuild the command list.
        UnitController.UnitComp.IsBattleTurn = false;
        m_isInput = false;
        CloseSubList();
        m_commandList.gameObject.SetActive(false);
    }

    /// <summary>
    /// 参加者の表示を作り直します.
    /// </summary>
    private void RefreshMembers()
    {
        // Players come first, then enemies, with nulls skipped.
        m_memberList.UpdateView(m_players.Concat(m_enemies).Where(unit => unit != null).ToList());
    }

    private List<UnitComponent> GetTeam(BattleTeamType teamType)
    {
        // Every team type other than PLAYER maps to the enemy list.
        return teamType == BattleTeamType.PLAYER ? m_players : m_enemies;
    }
}
