/*
 * Holds a player's items keyed by item Id, and merges stackable items into an existing entry of
 * the same TypeId instead of storing a second one. Every add, count change or removal sets
 * NeedUpdate, and this class clears it only in its constructor, so a reader can poll it to learn
 * that the contents changed. An entry whose count falls to zero or below is removed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Inventory
{
    private Dictionary<long, ItemView> m_items;
    /// <summary>
    /// ToList builds a new list on each read, so changing that list does not change the inventory.
    /// </summary>
    public List<ItemView> Items { get { return m_items.Values.ToList(); } }
    public bool NeedUpdate { get; set; }

    public Inventory()
    {
        m_items = new Dictionary<long, ItemView>();
        NeedUpdate = false;
    }

    public List<ItemView> GetSortedItems()
    {
        var sortItems = m_items.Values.ToList();
        // Sorts by ascending TypeId; items with the same TypeId keep no guaranteed order among
        // themselves.
        sortItems.Sort((a, b) => a.TypeId - b.TypeId);
        return sortItems;
    }

    /// <summary>
    /// プレイヤー 持ち物追加.
    /// </summary>
    /// <param name="items">リストで追加するもの.</param>
    public void AddItems(List<ItemView> items)
    {
        foreach(var item in items)
        {
            AddItem(item);
        }
    }
    
    /// <summary>
    /// プレイヤー 持ち物追加.
    /// </summary>
    /// <param name="addItem">追加するもの.</param>
    public void AddItem(ItemView addItem)
    {
        // 重複可能アイテムついては数を足しこむ
        if(addItem.IsOverlap)
        {
            // Stacks onto the first held item with the same TypeId and drops the passed object.
            // Holding 3 of TypeId 5 and adding 2 leaves one entry with Count 5.
            foreach(var item in m_items.Values)
            {
                if(item.TypeId == addItem.TypeId)
                {
                    item.Count += addItem.Count;
                    NeedUpdate = true;
                    return;
                }
            }
        }
        
        // A non-stackable item, or the first of a stack, is stored by Id and replaces any entry
        // already under that Id.
        m_items[addItem.Id] = addItem;
        
        NeedUpdate = true;
    }
    
    /// <summary>
    /// プレイヤー 持ち物追加.
    /// </summary>
    /// <param name="addItem">追加するItem.</param>
    /// <param name="count">追加する数.</param>
    public void AddItem(ItemView addItem, int count)
    {
        // 重複可能アイテムついては数を足しこむ
        if (addItem.IsOverlap)
        {
            foreach (var item in m_items.Values)
            {
                if (item.TypeId == addItem.TypeId)
                {
                    // Unlike the single-argument overload, this adds the given count rather than
                    // addItem.Count.
                    item.Count += count;
                    NeedUpdate = true;
                    return;
                }
            }
        }

        m_items[addItem.Id] = addItem;
        
        NeedUpdate = true;
    }
    
    /// <summary>
    /// プレイヤー 持ち物撤去.
    /// </summary>
    public void RemoveItem(long itemId, int count)
    {
        var remainItem = GetItem(itemId);
        if(remainItem != null)
        {
            // Removing 3 from a count of 3 passes 0, which deletes the entry; an unknown Id does
            // nothing and leaves NeedUpdate unchanged.
            UpdateItem(itemId, remainItem.Count - count);
        }
    }
    
    /// <summary>
    /// プレイヤー 持ち物Update
    /// </summary>
    private void UpdateItem(long itemId, int count)
    {
        if(!m_items.ContainsKey(itemId))
            return;
        
        if(count > 0)
        {
            m_items[itemId].Count = count;
        }
        else
        {
            Debug.LogWarning("REMOVE:" + itemId);
            m_items.Remove(itemId);
        }

        NeedUpdate = true;
    }
    
    public void UpdateItem(ItemView item)
    {
        if(!m_items.ContainsKey(item.Id))
            return;

        if(item.Count > 0)
        {
            // The passed object replaces the stored one, but only for an Id already held; an
            // unknown Id is ignored rather than added.
            m_items[item.Id] = item;
        }
        else
        {
            m_items.Remove(item.Id);
            Debug.LogWarning("RemoveRemoveRemoveRemove");
        }

        NeedUpdate = true;
    }
    
    public ItemView GetItem(long itemId)
    {
        if (m_items.ContainsKey(itemId))
        {
            return m_items[itemId];
        }
        return null;
    }

    public ItemView GetItemByTypeId(int typeId)
    {
        foreach(var item in m_items.Values)
        {
            if(item.TypeId == typeId)
            {
                return item;
            }
        }
        return null;
    }
}
