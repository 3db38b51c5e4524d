/*
 * Checks the inventory scripts: start-up equipping from item ids, equipping a random item, the
 * model shown at the hand attachment point, and slot taps that swap with UIItemSlot.heldItem.
 * Console output is captured for the first step only and restored right after, so the unknown-id
 * warning can be read back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void EquipItemsEquipsKnownIdsWarnsOfUnknownAndRemovesItself()
    {
        var l = Level.Build();
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        Level.Run(0.1f);
        Console.SetOut(console);
        // The sword is database item 0 with a level from 1 to 10; Assert.False on l.equipItems
        // holds because a destroyed Unity object compares as false.
        var sword = l.equipment.GetItem(InvBaseItem.Slot.Weapon);
        Assert.Same(l.database.items[0], sword.baseItem);
        Assert.InRange(sword.itemLevel, 1, 10);
        Assert.Contains("Can't resolve the item ID of 7", log.ToString());
        Assert.False(l.equipItems);
    }

    [Fact]
    public void EquipRandomItemEquipsFromDatabaseOnlyWithEquipment()
    {
        var l = Level.Build();
        // With no equipment set the tap equips nothing; once equipment is restored, a second tap
        // puts some database item in the weapon or body slot.
        l.randomItem.equipment = null;
        Level.Tap(l.randomItem.gameObject);
        l.randomItem.equipment = l.equipment;
        Assert.Null(l.equipment.GetItem(InvBaseItem.Slot.Weapon) ?? l.equipment.GetItem(InvBaseItem.Slot.Body));
        Level.Tap(l.randomItem.gameObject);
        var item = l.equipment.GetItem(InvBaseItem.Slot.Weapon) ?? l.equipment.GetItem(InvBaseItem.Slot.Body);
        Assert.Contains(item.baseItem, l.database.items);
    }

    [Fact]
    public void AttachmentPointShowsTheEquippedModel()
    {
        var l = Level.Build();
        Level.Run(0.1f);
        // Start-up equips the sword and places its model under the hand; equipping the same base
        // item keeps that instance, while emptying the slot destroys it and leaves only the hand's
        // own transform.
        var model = l.hand.transform.GetChild(0);
        Assert.Equal("SwordModel(Clone)", model.name);
        l.equipment.Equip(new InvGameItem(0, l.database.items[0]));
        Assert.Same(model, l.hand.transform.GetChild(0));
        l.equipment.Replace(InvBaseItem.Slot.Weapon, null);
        Assert.False(model);
        Assert.Single(l.hand.GetComponentsInChildren<Transform>());
    }

    [Fact]
    public void EquipmentSlotClickSwapsTheHeldItem()
    {
        var l = Level.Build();
        Level.Run(0.1f);
        var sword = l.equipment.GetItem(InvBaseItem.Slot.Weapon);
        // Tapping the weapon slot with the axe held puts the axe on and hands the sword back to
        // heldItem; after one step the label reads Axe.
        var axe = UIItemSlot.heldItem = new InvGameItem(1, l.database.items[1]);
        Level.Tap(l.weaponSlot.gameObject);
        Level.Run(0.1f);
        Assert.Same(axe, l.equipment.GetItem(InvBaseItem.Slot.Weapon));
        Assert.Same(sword, UIItemSlot.heldItem);
        Assert.Equal("Axe", l.weaponSlot.label.text);
    }

    [Fact]
    public void StorageSlotClickSwapsTheHeldItem()
    {
        var l = Level.Build();
        var axe = l.storage.GetItem(0);
        // The bag slot for storage index 0 swaps the same way, showing Sword after one step.
        var sword = UIItemSlot.heldItem = new InvGameItem(0, l.database.items[0]);
        Level.Tap(l.bagSlot.gameObject);
        Level.Run(0.1f);
        Assert.Same(sword, l.storage.GetItem(0));
        Assert.Same(axe, UIItemSlot.heldItem);
        Assert.Equal("Sword", l.bagSlot.label.text);
    }
}
