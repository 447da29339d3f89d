/*
 * Runs once at start: each listed ID that resolves in the item database becomes a game item with a
 * random quality and a level in its template's range, and is equipped on this object's equipment
 * component, which is added if missing. Unknown IDs only log a warning.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Integer Random.Range excludes its upper bound, so the cast below yields quality
			// values 0 through 11.
			int allQualities = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem template = InvDatabase.FindByID(itemID);

				if (template != null)
				{
					InvGameItem item = new InvGameItem(itemID, template);
					item.quality = (InvGameItem.Quality)Random.Range(0, allQualities);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Only this component is removed, and only after the loop. It also runs when the list is
		// empty, so the setup never repeats.
		Destroy(this);
	}
}
