/*
 * On click, equips a randomly chosen template from the first database list, with a random quality
 * and level. It does nothing without an equipment target or when that list is empty.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Requires InvDatabase.list to have at least one entry.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int allQualities = 12;

		int index = Random.Range(0, items.Count);
		InvBaseItem template = items[index];
		// The item is built from the template's position in this list.
		InvGameItem item = new InvGameItem(index, template);
		item.quality = (InvGameItem.Quality)Random.Range(0, allQualities);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
		equipment.Equip(item);
	}
}
