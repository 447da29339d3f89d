/*
 * Defines the vampiric sword entry: Strength 6, price 8500 and BloodDrain at 1 HP per hit. That
 * value is also filled into its info text.
 */
using System;

public class SwordOfVampireData : WeaponData
{
	private string _infoText;

	public SwordOfVampireData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Sword_VampiricSwordName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Sword_VampiricSwordInfo.ToString();
		m_ItemName = "Vampiric Sword";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 6;
		m_Price = 8500;
		m_WeaponType = GlobalVariables.WeaponTypes.Sword;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.BloodDrain };
		m_BloodDrainValue = 1;
		m_SwordType = GlobalVariables.SwordTypes.SwordOfVampire;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.None;
		// Must follow the m_BloodDrainValue assignment; placed earlier, it would show 0.
		m_ItemInfo = "\nDrains " + m_BloodDrainValue + " HP per hit";
	}

	public override string GetItemInfo()
	{
		_infoText = base.GetItemInfo();
		// Swaps every "#i" in the base info for "1".
		_infoText = _infoText.Replace("#i", m_BloodDrainValue.ToString());
		return _infoText;
	}
}
