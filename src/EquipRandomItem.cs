using UnityEngine;

/// <summary>
/// Sample script that demonstrates how to create an item on the fly and equip it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database is drawn from. An empty item list equips nothing.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		const int maxQuality = 12;
		// The integer Random.Range excludes Count, so index is always valid.
		var index = Random.Range(0, items.Count);
		var baseItem = items[index];
		var gi = new InvGameItem(index, baseItem);
        gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
        gi.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(gi);
	}
}
