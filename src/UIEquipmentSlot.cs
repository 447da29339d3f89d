/*
 * An item slot bound to one slot of an equipment component. It reads and swaps items through that
 * component, and with no equipment it shows nothing and gives the offered item back.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Returns what the equipment hands back after the replacement.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
