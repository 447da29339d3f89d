/// <summary>
/// Adds weapon logic on top of ItemBase. m_WeaponType picks which of the sword, axe or bow fields
/// applies, and that type's numeric value indexes the selection arrays and the inventory's purchase
/// counters. Use equips the weapon into global state, and Buy records a purchase once ItemBase
/// accepts it. Sell returns one copy unless it is the last copy of the equipped weapon. Any weapon
/// type other than Sword or Axe takes the bow path.
/// </summary>
public class WeaponData : ItemBase
{
	public GlobalVariables.WeaponTypes m_WeaponType;

	public GlobalVariables.AxeTypes m_AxeType;

	public GlobalVariables.SwordTypes m_SwordType;

	public GlobalVariables.BowTypes m_BowType;

	/// <summary>
	/// Every subclass here stores exactly one entry.
	/// </summary>
	public GlobalVariables.WeaponSpecialAbilityTypes[] m_SpecialAbilityTypes;

	/// <summary>
	/// HP drained per hit; subclasses without BloodDrain leave it at 0.
	/// </summary>
	public int m_BloodDrainValue;

	/// <summary>
	/// Mana drained per hit; subclasses without ManaDrain leave it at 0.
	/// </summary>
	public int m_ManaDrainValue;

	public override bool Use()
	{
		// When ItemBase refuses the use, no global state changes.
		if (!base.Use())
		{
			return false;
		}
		// Sword and axe share the melee slot, so equipping one clears the other's selection
		// references.
		if (m_WeaponType == GlobalVariables.WeaponTypes.Sword)
		{
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType = GlobalVariables.WeaponTypes.Sword;
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType = GlobalVariables.WeaponTypes.Sword;
			GlobalVariables.m_CurrentWeaponData = this;
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword = m_SwordType;
			// The sword type's value is the index, so the enum order must match the selection
			// list's order.
			GlobalVariables.m_SelectedSword = GlobalVariables.m_ItemSelection.m_Swords[(int)m_SwordType];
			GlobalVariables.m_SelectedAxe = null;
			GlobalVariables.m_SelectedSwordData = this;
			GlobalVariables.m_SelectedAxeData = null;
		}
		else if (m_WeaponType == GlobalVariables.WeaponTypes.Axe)
		{
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType = GlobalVariables.WeaponTypes.Axe;
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType = GlobalVariables.WeaponTypes.Axe;
			GlobalVariables.m_CurrentWeaponData = this;
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe = m_AxeType;
			GlobalVariables.m_SelectedAxe = GlobalVariables.m_ItemSelection.m_Axes[(int)m_AxeType];
			GlobalVariables.m_SelectedSword = null;
			GlobalVariables.m_SelectedSwordData = null;
			GlobalVariables.m_SelectedAxeData = this;
		}
		else
		{
			// The bow branch leaves the melee fields alone, so the equipped sword or axe is kept.
			GlobalVariables.m_SelectedBow = GlobalVariables.m_ItemSelection.m_Bows[(int)m_BowType];
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType = GlobalVariables.WeaponTypes.Bow;
			GlobalVariables.m_SelectedBowData = this;
			GlobalVariables.m_CurrentWeaponData = this;
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow = m_BowType;
		}
		return true;
	}

	public override void Buy(int amount)
	{
		// Stops at the first failed purchase: if the second Buy returns false, one copy is bought
		// and the loop ends.
		for (int i = 0; i < amount && Buy(); i++)
		{
		}
	}

	public override bool Buy()
	{
		// Counters change only after base.Buy succeeds.
		if (base.Buy())
		{
			if (m_WeaponType == GlobalVariables.WeaponTypes.Sword)
			{
				// Keeps the highest sword type value ever bought; the byte cast needs the value to
				// fit in 0 to 255.
				if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex < (byte)m_SwordType)
				{
					GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex = (byte)m_SwordType;
				}
				// Owned count for this sword type, indexed by the type's value.
				GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords[(int)m_SwordType]++;
			}
			else if (m_WeaponType == GlobalVariables.WeaponTypes.Axe)
			{
				if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex < (byte)m_AxeType)
				{
					GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex = (byte)m_AxeType;
				}
				GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes[(int)m_AxeType]++;
			}
			else
			{
				if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex < (byte)m_BowType)
				{
					GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex = (byte)m_BowType;
				}
				GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows[(int)m_BowType]++;
			}
			return true;
		}
		return false;
	}

	public override void Sell(int amount)
	{
		// Unlike Buy(int), this never stops early; each blocked or empty Sell call simply does
		// nothing.
		for (int i = 0; i < amount; i++)
		{
			Sell();
		}
	}

	public override void Sell()
	{
		if (m_WeaponType == GlobalVariables.WeaponTypes.Sword)
		{
			// Protects the last copy of the equipped sword: with one owned and equipped the call
			// returns, but with two owned one can be sold.
			if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword == m_SwordType && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords[(int)m_SwordType] == 1)
			{
				return;
			}
			// Decrements only when a copy is owned, and before base.Sell runs.
			if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords[(int)m_SwordType] > 0)
			{
				GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords[(int)m_SwordType]--;
				base.Sell();
			}
		}
		else if (m_WeaponType == GlobalVariables.WeaponTypes.Axe)
		{
			// Same last-copy rule for the equipped axe.
			if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe == m_AxeType && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes[(int)m_AxeType] == 1)
			{
				return;
			}
			if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes[(int)m_AxeType] > 0)
			{
				GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes[(int)m_AxeType]--;
				base.Sell();
			}
		}
		else
		{
			// Same last-copy rule for the equipped bow.
			if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow == m_BowType && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows[(int)m_BowType] == 1)
			{
				return;
			}
			if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows[(int)m_BowType] > 0)
			{
				GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows[(int)m_BowType]--;
				base.Sell();
			}
		}
	}
}
