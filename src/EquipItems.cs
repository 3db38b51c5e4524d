using UnityEngine;

/// <summary>
/// Script attached to an empty game object allows the user to equip one or more items by specifying their IDs.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// With no IDs nothing is equipped, but the component still removes itself below.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var eq = GetComponent<InvEquipment>();
			// The equipment component is added when missing, so the object needs no setup beyond
			// this script.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			const int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				var itemID = itemIDs[i];
				var baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					var gi = new InvGameItem(itemID, baseItem);
                    // The integer Random.Range excludes its upper bound, so quality is 0-11.
                    gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
                    gi.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Runs once: the script removes itself after equipping.
		Destroy(this);
	}
}
