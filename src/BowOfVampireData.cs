/*
 * Defines the vampiric bow entry: Strength 10, price 20000 and BloodDrain at 2 HP per hit. The
 * same value is filled into its info text.
 */
using System;

public class BowOfVampireData : WeaponData
{
	private string _infoText;

	public BowOfVampireData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Bows_BowOfVampireName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Bows_BowOfVampireInfo.ToString();
		m_ItemName = "Vampiric Bow";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 10;
		m_Price = 20000;
		m_WeaponType = GlobalVariables.WeaponTypes.Bow;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.BloodDrain };
		m_BloodDrainValue = 2;
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.BowOfVampire;
		// Must come after the m_BloodDrainValue assignment; placed earlier, it would show the
		// field's default of 0.
		m_ItemInfo = "\nDrains " + m_BloodDrainValue + " HP per hit";
	}

	public override string GetItemInfo()
	{
		_infoText = base.GetItemInfo();
		// Swaps every "#i" in the base info for "2".
		_infoText = _infoText.Replace("#i", m_BloodDrainValue.ToString());
		return _infoText;
	}
}
