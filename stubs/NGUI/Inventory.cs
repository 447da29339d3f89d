// Stand-in for NGUI's inventory example classes: InvBaseItem (an item template, with its Slot), InvGameItem (an item
// instance, with its Quality), InvDatabase (the item templates, found by id), InvEquipment (items per slot, shown
// on the matching attachment points), UIItemStorage (items per index) and UIItemSlot (the base of the slot widgets
// that show an item and swap it on click). Only what src/ uses.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulder, Bracers, Boots, Trinket, _LastDoNotUse }

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
	public string iconName = "";
}

[Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary, _LastDoNotUse }

	[SerializeField] int mBaseItemID;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }

	internal int baseItemID { get { return mBaseItemID; } }

	/// <summary>The item's template, looked up by id when it was not given.</summary>
	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID);
			return mBaseItem;
		}
	}
}

public class InvDatabase : MonoBehaviour
{
	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The databases on active objects.</summary>
	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

	InvBaseItem GetItem(int id16)
	{
		foreach (InvBaseItem item in items) if (item.id16 == id16) return item;
		return null;
	}

	/// <summary>Finds a template by its full id: the database id in the high 16 bits, the item's id16 in the low.</summary>
	public static InvBaseItem FindByID(int id32)
	{
		int dbID = (id32 >> 16);
		foreach (InvDatabase db in list)
			if (db.databaseID == dbID) return db.GetItem(id32 & 0xFFFF);
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems;

	/// <summary>Puts the item into the slot and returns what was there. An item made for another slot is handed
	/// back unchanged. The slot's attachment points (InvAttachmentPoint children) show the item's attachment.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;

		if (slot != InvBaseItem.Slot.None)
		{
			if (baseItem != null && baseItem.slot != slot) return item;
			if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

			InvGameItem prev = mItems[(int)slot - 1];
			mItems[(int)slot - 1] = item;
			Attach(slot, (baseItem != null) ? baseItem.attachment : null);
			return prev;
		}
		else if (item != null)
		{
			Debug.LogWarning("Can't equip \"" + (baseItem != null ? baseItem.name : "?") + "\" because it doesn't specify an item slot");
		}
		return item;
	}

	// The attachment points are the game's InvAttachmentPoint scripts (slot field, Attach(GameObject) method).
	void Attach(InvBaseItem.Slot slot, GameObject prefab)
	{
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>())
		{
			Type type = mb.GetType();
			if (type.Name != "InvAttachmentPoint") continue;
			FieldInfo field = type.GetField("slot");
			if (field == null || !slot.Equals(field.GetValue(mb))) continue;
			MethodInfo attach = type.GetMethod("Attach", new[] { typeof(GameObject) });
			if (attach != null) attach.Invoke(mb, new object[] { prefab });
		}
	}

	/// <summary>Equips the item in its template's slot and returns what it replaced.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item != null)
		{
			InvBaseItem bi = item.baseItem;
			if (bi != null) return Replace(bi.slot, item);
			Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
		}
		return item;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		if (slot != InvBaseItem.Slot.None)
		{
			int index = (int)slot - 1;
			if (mItems != null && index < mItems.Length) return mItems[index];
		}
		return null;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> mItems = new List<InvGameItem>();

	/// <summary>One entry per storage slot (empty ones are null).</summary>
	public List<InvGameItem> items
	{
		get
		{
			while (mItems.Count < maxItemCount) mItems.Add(null);
			return mItems;
		}
	}

	public InvGameItem GetItem(int slot) { return (slot < items.Count) ? mItems[slot] : null; }

	/// <summary>Puts the item at the index and returns what was there; beyond the storage the item is handed back.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < maxItemCount)
		{
			InvGameItem prev = items[slot];
			mItems[slot] = item;
			return prev;
		}
		return item;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UILabel label;

	static InvGameItem mDraggedItem;	// the item picked up by a click and not yet put down
	InvGameItem mItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	// A click puts the carried item into this slot (taking up what was there), or picks this slot's item up.
	void OnClick()
	{
		if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
		else if (mItem != null) mDraggedItem = Replace(null);
	}

	// Shows the observed item's name and icon when it changes.
	void Update()
	{
		InvGameItem i = observedItem;
		if (mItem == i) return;
		mItem = i;
		InvBaseItem baseItem = (i != null) ? i.baseItem : null;
		if (label != null) label.text = (baseItem != null) ? baseItem.name : "";
		if (icon != null)
		{
			icon.enabled = baseItem != null && !string.IsNullOrEmpty(baseItem.iconName);
			if (icon.enabled) icon.spriteName = baseItem.iconName;
		}
	}
}
