using UnityEngine;

/// <summary>
/// This script can be used on any widget that you want to act as an equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Inventory that will be used to equip items.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Slot for this equipment.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item in the current inventory slot.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no equipment assigned, the slot shows as empty.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Equip the specified item and return whatever was equipped before.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, the item is handed back unchanged, so the caller keeps what it was
		// holding.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
