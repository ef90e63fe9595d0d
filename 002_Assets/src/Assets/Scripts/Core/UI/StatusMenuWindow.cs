/*
 * Builds the status screens as stacked window groups handed to UIFactory: a stats panel with a
 * menu that leads to an equipment view or a status bonus allocation. The allocation screen tracks
 * pending points per bonus type in m_selectBonus and the points left in m_selectBonusPoint. The
 * element callbacks, ClearBonus and SendBonus all change this shared state, and nothing reaches
 * the server until SendBonus. Both values are reloaded from the unit's bonus point sub-status each
 * time the allocation screen opens.
 */
using System.Collections.Generic;

public class StatusMenuWindow {

    /// <summary>
    /// Group of the open allocation screen, kept so ClearBonus and SendBonus can go back from it.
    /// </summary>
    private StackWindowGroup m_bonusGroup;
    /// <summary>
    /// Points still free to allocate on the open screen.
    /// </summary>
    private int m_selectBonusPoint;
    /// <summary>
    /// Pending points per bonus type; a type that was never picked has no key.
    /// </summary>
    private Dictionary<StatusBonusType, int> m_selectBonus;

    #region function methods
    /// <summary>
    /// ステータス 画面作成.
    /// </summary>
    public void Create() {
        SelectStatusMenu();
    }

    private void SelectStatusMenu() {

        UnitComponent unitComp = UnitController.UnitComp;
        
        // ステータス 画面グループ
        StackWindowGroup windows = new StackWindowGroup(true);

        // ステータス 画面
        var characterStatusUI = new SimpleWindow("ステータス", 240, 240);
        // On each screen the stats panel sits to the right of the 240-wide menu placed at x 5.
        characterStatusUI.SetPosition(395, 5);
        characterStatusUI.Add(new SimpleUIElement(GUIPrefabPath.STATUS_MENU));
        windows.Add(characterStatusUI);

        // メニュー 画面
        var mainUI = new ListWindow("メニュー", 240, 85, int.MaxValue);
        mainUI.Add(new SimpleSelectUIElement("装備を見る", SelectStatusEquipMenu));
        mainUI.Add(new SimpleSelectUIElement("ステータス配分", SelectStatusBonusMenu));
        mainUI.SetPosition(5, 5);
        windows.Add(mainUI);

        UIFactory.Instance.Create(windows);
    }

    private void SelectStatusEquipMenu() {

        UnitComponent unitComp = UnitController.UnitComp;
        
        // ステータス 画面グループ
        StackWindowGroup windows = new StackWindowGroup(true);

        // ステータス 画面
        var characterStatusUI = new SimpleWindow("ステータス", 240, 240);
        characterStatusUI.SetPosition(395, 5);
        characterStatusUI.Add(new SimpleUIElement(GUIPrefabPath.STATUS_MENU));
        windows.Add(characterStatusUI);

        // メニュー 画面
        var mainUI = new ListWindow("装備品", 240, 165, int.MaxValue);
        mainUI.SetPosition(5, 5);
        // Equipment slots in list order, each element bound to its slot.
        mainUI.Add(new EquipSelectUIElement("武器", EquipPosition.WEAPON, () => {
        }));
        mainUI.Add(new EquipSelectUIElement("盾", EquipPosition.SHIELD, () => {
        }));
        mainUI.Add(new EquipSelectUIElement("防具", EquipPosition.ARMOR, () => {
        }));
        mainUI.Add(new EquipSelectUIElement("靴", EquipPosition.SHOES, () => {
        }));
        mainUI.Add(new EquipSelectUIElement("頭", EquipPosition.HEAD, () => {
        }));
        mainUI.Add(new EquipSelectUIElement("装飾", EquipPosition.DECO_HEAD, () => {
        }));
        windows.Add(mainUI);
        
        // 装備アイテム詳細
        var itemDetailUI = UIFactory.CreateItemDetailUI(5, 175, mainUI);
        windows.Add(itemDetailUI);

        UIFactory.Instance.Create(windows);
    }

    private void SelectStatusBonusMenu() {
        m_selectBonusPoint = UnitController.UnitComp.SubStatus[SubStatusType.STATUS_BONUS_POINT];
        m_selectBonus = new Dictionary<StatusBonusType, int>();
        
        UnitComponent unitComp = UnitController.UnitComp;

        // ステータス 画面グループ
        m_bonusGroup = new StackWindowGroup(true);

        // 戻るとき、値をクリアする
        m_bonusGroup.RegisterBackObservers(() => {
            m_selectBonus.Clear();
        });

        // ステータス 画面
        var characterStatusUI = new SimpleWindow("ステータス", 240, 240);
        characterStatusUI.SetPosition(395, 5);
        characterStatusUI.Add(new SimpleUIElement(GUIPrefabPath.STATUS_MENU));
        m_bonusGroup.Add(characterStatusUI);

        // 成長
        var mainUI = new ListWindow("ボーナス配分", 240, 325, int.MaxValue);
        mainUI.SetPosition(5, 5);
        SelectPairUIElement bonusUIElement = new SelectPairUIElement("ボーナスP",
            m_selectBonusPoint.ToString(),
            null);
        // Redraws the remaining points from the shared field whenever the element is updated.
        bonusUIElement.RegisterUpdateObservers(() => {
            bonusUIElement.Refresh("ボーナスP", m_selectBonusPoint.ToString());
        });

        mainUI.Add(bonusUIElement);

        mainUI.Add(new BorderUIElement());
        mainUI.Add(CreateBonusElement(StatusBonusType.HP));
        mainUI.Add(CreateBonusElement(StatusBonusType.AP));
        mainUI.Add(CreateBonusElement(StatusBonusType.ATK));
        mainUI.Add(CreateBonusElement(StatusBonusType.DEF));
        mainUI.Add(CreateBonusElement(StatusBonusType.MATK));
        mainUI.Add(CreateBonusElement(StatusBonusType.MDEF));
        mainUI.Add(CreateBonusElement(StatusBonusType.HIT));
        mainUI.Add(CreateBonusElement(StatusBonusType.FREE));
        mainUI.Add(CreateBonusElement(StatusBonusType.LUK));

        mainUI.Add(new BorderUIElement());
        // クリア ボタン
        mainUI.Add(new SimpleSelectUIElement("すべてクリア", ClearBonus));
        // 決定ボタン
        mainUI.Add(new SimpleSelectUIElement("分配決定", SendBonus));

        m_bonusGroup.Add(mainUI);

        UIFactory.Instance.Create(m_bonusGroup);
    }

    /// <summary>
    /// Builds one row labelled by type that shows the pending points and, in brackets, the unit's
    /// current bonus, for example "+0 (3)" before any pick. A type not in the switch gets an empty
    /// label.
    /// </summary>
    private SelectPairUIElement CreateBonusElement(StatusBonusType type) {
        
        string typeName = "";
        switch(type) {
            case StatusBonusType.HP:
                typeName = "HP"; break;
            case StatusBonusType.AP:
                typeName = "AP"; break;
            case StatusBonusType.ATK:
                typeName = "物攻"; break;
            case StatusBonusType.DEF:
                typeName = "物防"; break;
            case StatusBonusType.MATK:
                typeName = "魔攻"; break;
            case StatusBonusType.MDEF:
                typeName = "魔防"; break;
            case StatusBonusType.HIT:
                typeName = "命中"; break;
            case StatusBonusType.FREE:
                typeName = "回避"; break;
            case StatusBonusType.LUK:
                typeName = "運"; break;
        }

        int currentBonus = UnitController.UnitComp.GetStatusBonus(type);

        return new SelectPairUIElement(typeName, "+0 (" + currentBonus + ")",
            (elem) => {
                SelectBonus(elem, type);
            }
        );
    }

    private void SelectBonus(SelectPairUIElement elem, StatusBonusType type) {
        // With no points left a pick does nothing, so the total picked never exceeds the points
        // loaded on open.
        if (m_selectBonusPoint <= 0) {
            return;
        }
        
        int tmp;
        // TryGetValue leaves tmp at 0 for a type not yet picked, so the first pick stores 1. With
        // 2 points, two ATK picks give ATK 2 and 0 points left, shown as "+2 (current)"; a third
        // pick is ignored.
        m_selectBonus.TryGetValue(type, out tmp);
        m_selectBonus[type] = tmp + 1;
        m_selectBonusPoint--;
        int currentBonus = UnitController.UnitComp.GetStatusBonus(type);
        elem.Refresh(elem.Key, "+" + m_selectBonus[type] + " (" + currentBonus + ")");
    }

    /// <summary>
    /// Resets points and picks, closes the screen and reopens it so every row shows +0 again.
    /// </summary>
    private void ClearBonus() {
        m_selectBonusPoint = UnitController.UnitComp.SubStatus[SubStatusType.STATUS_BONUS_POINT];
        m_selectBonus.Clear();
        m_bonusGroup.Back();
        SelectStatusBonusMenu();
    }

    /// <summary>
    /// Does nothing when no point was picked. Otherwise it sends all picks in one command, resets
    /// the local state and closes the screen.
    /// </summary>
    private void SendBonus() {
        if (m_selectBonus.Count > 0) {
            NetworkComponent.Instance.SendCommand(new Client.SelectStatusBonusCommand(m_selectBonus));
            m_selectBonusPoint = UnitController.UnitComp.SubStatus[SubStatusType.STATUS_BONUS_POINT];
            m_selectBonus.Clear();
            m_bonusGroup.Back();
        }
    }
    #endregion
}
