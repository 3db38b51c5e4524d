// Replacement for NGUI's inventory example classes, written from the calls the game's scripts
// make: item kinds and databases, equipment, storage, and the slots that show and swap them.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body }

    public string name;
    public Slot slot;
    public int minItemLevel;
    public int maxItemLevel;

    /// <summary>
    /// Model shown on the attachment point of the slot while the item is equipped.
    /// </summary>
    public GameObject attachment;
}

public class InvGameItem
{
    public enum Quality { Broken, Worn, Plain, Sturdy, Fine, Polished, Superior, Rare, Enchanted, Epic, Legendary, Mythic }

    public readonly int id;
    public readonly InvBaseItem baseItem;
    public Quality quality;
    public int itemLevel;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }

    public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
    public static List<InvDatabase> list = new List<InvDatabase>();
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void Awake() { list.Add(this); }

    /// <summary>
    /// An item's ID is its index in the first database's items; an unknown ID gives null.
    /// </summary>
    public static InvBaseItem FindByID(int id)
    {
        if (list.Count == 0 || id < 0 || id >= list[0].items.Count) return null;
        return list[0].items[id];
    }
}

public class InvEquipment : MonoBehaviour
{
    Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        equipped.TryGetValue(slot, out item);
        return item;
    }

    /// <summary>
    /// Puts the item (or nothing) into the slot, shows its model on the slot's attachment points
    /// and returns what was there.
    /// </summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        var previous = GetItem(slot);
        equipped[slot] = item;
        foreach (var point in GetComponentsInChildren<InvAttachmentPoint>())
            if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
        return previous;
    }
}

public class UIItemStorage : MonoBehaviour
{
    Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();

    public InvGameItem GetItem(int slot)
    {
        InvGameItem item;
        items.TryGetValue(slot, out item);
        return item;
    }

    public InvGameItem Replace(int slot, InvGameItem item)
    {
        var previous = GetItem(slot);
        items[slot] = item;
        return previous;
    }
}

public abstract class UIItemSlot : MonoBehaviour
{
    /// <summary>
    /// The item held on the cursor, one for all slots.
    /// </summary>
    public static InvGameItem heldItem;

    public UILabel label;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    // A click swaps the held item with the slot's item.
    void OnClick() { heldItem = Replace(heldItem); }

    void Update()
    {
        if (label != null) label.text = observedItem != null ? observedItem.name : "";
    }
}
