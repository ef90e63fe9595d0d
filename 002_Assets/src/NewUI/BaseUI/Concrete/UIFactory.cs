/*
 * Keeps a stack of window groups so that only the most recently opened group is visible. It also
 * offers static helpers that assemble common popups and selection screens and push them onto that
 * stack. Create hides the current top before pushing and building the new group, Back pops the top
 * and shows whatever is then on top, and Clear destroys every group.
 * GameEnvironment.ShowDialogCount is incremented by Create, decremented by Back and zeroed by
 * Clear. The helpers place windows in a layout whose centre is 320, 240, and they wire element
 * callbacks back to their own group.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIFactory
{
    public static UIFactory Instance { get { return instance; } }

    /// <summary>
    /// Built eagerly, and the private constructor means every caller shares this one stack.
    /// </summary>
    private static readonly UIFactory instance = new UIFactory();

    /// <summary>
    /// Stack of open groups, with the last element as the visible top; only Create appends to it,
    /// and only Back and Clear remove from it.
    /// </summary>
    private List<WindowGroup> m_windowGroups;

    private UIFactory()
    {
        m_windowGroups = new List<WindowGroup>();
    }

    public void Create(WindowGroup windowSet)
    {
        // Hides the previous top first so that only the newest pushed group stays active; on the
        // first push there is nothing to hide.
        if (m_windowGroups.Count > 0)
            HideTail();
        m_windowGroups.Add(windowSet);
        // Create runs after the Add, so the new group is already the tail while its windows are
        // being built.
        windowSet.Create();
        ++GameEnvironment.ShowDialogCount;
    }

    public void Back()
    {
        // Requires a non-empty stack: with no groups, Count - 1 is -1 and RemoveAt throws
        // ArgumentOutOfRangeException before the counter changes.
        m_windowGroups.RemoveAt(m_windowGroups.Count - 1);
        --GameEnvironment.ShowDialogCount;
        // ShowTail reactivates the group beneath and, through WindowGroup.Show, refreshes its
        // windows so they reflect changes made while it was hidden.
        if (m_windowGroups.Count > 0)
            ShowTail();
    }

    public void Clear()
    {
        // Every group is destroyed, hidden ones included, before the list is emptied and the
        // dialog counter is reset to zero.
        foreach (var elem in m_windowGroups)
            elem.Destroy();
        m_windowGroups.Clear();
        GameEnvironment.ShowDialogCount = 0;
    }

    private void HideTail()
    {
        m_windowGroups[m_windowGroups.Count - 1].Hide();
    }

    private void ShowTail()
    {
        m_windowGroups[m_windowGroups.Count - 1].Show();
    }

    public void Lock()
    {

    }

    public void Unlock()
    {

    }

    public static void ShowSimplePopup(string title, string message, Action callback = null)
    {
        var windowGroup = new StackWindowGroup(true);
        var window = new ListWindow(title, 280, 125);
        // The window is 280 wide by 125 high, so SetCenter puts its corner at 180, 178, because
        // 125 / 2 truncates to 62.
        window.SetCenter();
        window.Add(new TextUIElement(message, GUIPrefabPath.POPUP_TEXT_ELEMENT));
        // The OK handler steps this group back before invoking the optional callback, which may be
        // null.
        window.Add(new SimpleSelectUIElement("OK", () =>
        {
            windowGroup.Back();
            callback?.Invoke();
        }));
        windowGroup.Add(window);
        UIFactory.Instance.Create(windowGroup);
    }

    public static void ConfirmPopup(string title, string message, Action okCallback, Action cancelCallback, bool showMoney = false)
    {
        var windowGroup = new StackWindowGroup(true);
        // Backing out of the group also runs cancelCallback. Both callbacks are invoked without a
        // null check, so callers must pass non-null actions.
        windowGroup.RegisterBackObservers(() => cancelCallback());
        var window = new ListWindow(title, 280, 140);
        window.SetCenter();
        window.Add(new TextUIElement(message, GUIPrefabPath.POPUP_TEXT_ELEMENT));
        window.Add(new SimpleSelectUIElement("OK", () =>
        {
            windowGroup.Back();
            okCallback();
        }));
        window.Add(new SimpleSelectUIElement("キャンセル", () =>
        {
            windowGroup.Back();
            cancelCallback();
        }));
        windowGroup.Add(window);
        // The money window is appended after the message window, so it is created after it.
        if(showMoney)
            windowGroup.Add(CreateMoneyWindow());
        UIFactory.Instance.Create(windowGroup);
    }

    public static SimpleWindow CreateItemDetailUI(int x, int y, ListWindow itemWindow)
    {
        var itemWin = new SimpleWindow("アイテム詳細", 240, 205);
        itemWin.SetPosition(x, y);
        var itemDetailElement = new ItemDetailUIElement();
        // Each time the list's selected index changes, the detail element reloads from the newly
        // selected row. The cast assumes every row is an ItemElement, since a null from as would
        // throw on GetItem.
        itemWindow.RegisterChangeIndexObserver((UIElement elem) => 
            {
                itemDetailElement.RefreshData((elem as ItemElement).GetItem());
            });
        itemWin.Add(itemDetailElement);
        return itemWin;
    }

    public static SimpleWindow CreateNoteDetailUI(string title, int x, int y, ListWindow notesWindow, Action<DetailNote.Note, Text, Text> refreshCallback = null)
    {
        var noteWin = new SimpleWindow(title, 240, 180);
        noteWin.SetPosition(x, y);
        var noteDetailElement = new NoteUIElement();
        // Same wiring as the item detail: rows must be NoteElement, and the optional
        // refreshCallback is passed unchanged to RefreshData.
        notesWindow.RegisterChangeIndexObserver((UIElement elem) => 
            {
                noteDetailElement.RefreshData((elem as NoteElement).GetNote(), refreshCallback);
            });
        noteWin.Add(noteDetailElement);
        return noteWin;
    }

    public static void CreateItemSelectWindow(string title, Action<ItemView> callback, bool exceptEquip, bool autoBack)
    {
        // Uses the controlled unit's sorted inventory and always shows the equip mark.
        var items = UnitController.UnitComp.Inventory.GetSortedItems();
        CreateItemSelectWindow(title, items, callback, exceptEquip, autoBack, true);
    }

    public static void CreateItemSelectWindow(string title, List<ItemView> items, Action<ItemView> callback, bool exceptEquip, bool autoBack, bool showEquipMark)
    {
        var unit = UnitController.UnitComp;
        var group = new StackWindowGroup(true);
        var itemWin = new ListWindow(title, 240, 225, 9);
        itemWin.SetPosition(5, 5);
        // The empty-list placeholder depends only on items.Count, so if every item is equipped and
        // excluded, the list ends up with no rows at all.
        if (items.Count > 0)
        {
            foreach (var elem in items)
            {
                // 装備中を除去
                if (exceptEquip && unit.IsEquip(elem.Id))
                    continue;
                itemWin.Add(new SelectItemUIElement(elem, (ItemView selectItem) =>
                {
                    // With autoBack, the group steps back before the callback sees the chosen
                    // item; otherwise the callback alone decides whether to close it.
                    if (autoBack)
                        group.Back();
                    callback(selectItem);
                }, showEquipMark));
            }
        }
        else
        {
            itemWin.Add(new TextUIElement("中身が空です。", ""));
        }
        group.Add(itemWin);
        // The detail window sits directly below the 225-high list: 5 + 225 reaches 230, leaving a
        // 5-pixel gap before y 235.
        var itemDetailWin = CreateItemDetailUI(5, 235, itemWin);
        group.Add(itemDetailWin);
        UIFactory.Instance.Create(group);
    }

    public static void CreateAbilitySelectWindow(string title, List<AbilityView> abilities, Action<AbilityView> callback, bool autoBack)
    {
        var group = new StackWindowGroup(true);
        var abilityWin = new ListWindow(title, 240, 225, 9);
        abilityWin.SetPosition(5, 5);
        if (abilities.Count > 0)
        {
            foreach (var elem in abilities)
            {
                abilityWin.Add(new SelectAbilityUIElement(elem, (AbilityView selectAbility) =>
                {
                    if (autoBack)
                        group.Back();
                    callback(selectAbility);
                }));
            }
        }
        else
        {
            abilityWin.Add(new TextUIElement("中身が空です。", ""));
        }
        group.Add(abilityWin);
        UIFactory.Instance.Create(group);
    }

    public static void CreateCountSelectWindow(string title, string name, int min, int max, Action<int> callback)
    {
        var group = new StackWindowGroup(true);
        var countWin = new ListWindow(title, 320, 90, 9);
        countWin.SetPosition(5, 5);
        // The counter starts at min, and the chosen value is read only when OK is pressed.
        var selectCount = new SelectCountUIElement(name, min, max, min);
        countWin.Add(selectCount);
        countWin.Add(new SimpleSelectUIElement("OK", () =>
                    {
                        group.Back();
                        callback(selectCount.Count);
                    }));
        group.Add(countWin);
        UIFactory.Instance.Create(group);
    }

    public static Window CreateMoneyWindow()
    {
        var moneyWin = new ListWindow("所持品情報", 240, 65, 9);
        // At x 390, the 240-wide window ends at 630, ten short of the 640 width implied by the 320
        // centre.
        moneyWin.SetPosition(390, 5);
        var uiElem = new SelectPairUIElement("所持GP", UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value.ToString());
        // The initial text is read once, so this observer re-reads the MONEY status and rewrites
        // the pair whenever update observers run.
        uiElem.RegisterUpdateObservers(() =>
                                       {
                                            uiElem.Refresh("所持GP", UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value.ToString());
                                       });
        moneyWin.Add(uiElem);
        return moneyWin;
    }
}
