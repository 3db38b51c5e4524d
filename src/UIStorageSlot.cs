using UnityEngine;

/// <summary>
/// This script can be used on any widget that you want to act as an inventory slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Inventory that will be used to source items.
	/// </summary>

	public UIItemStorage storage;

	/// <summary>
	/// Slot index in the storage.
	/// </summary>

	public int slot;

	/// <summary>
	/// Item in the current inventory slot.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no storage assigned, the slot shows as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Return the item in the specified slot.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage, the item is returned unchanged, so nothing is lost from the caller's
		// hand.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
