/*
 * Defines the lich sword entry: Strength 10, price 11250 and the ManaDrain ability at 5 mana per
 * hit. The same value is also filled into its info text.
 */
using System;

public class SwordOfLichData : WeaponData
{
	private string _infoText;

	public SwordOfLichData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Sword_LichName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Sword_LichInfo.ToString();
		m_ItemName = "Sword Of Lich";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 10;
		m_Price = 11250;
		m_WeaponType = GlobalVariables.WeaponTypes.Sword;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.ManaDrain };
		m_ManaDrainValue = 5;
		m_SwordType = GlobalVariables.SwordTypes.SwordOfLich;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.None;
		// Composed after m_ManaDrainValue is set, so it reads "Drains 5 mana per hit".
		m_ItemInfo = "\nDrains " + m_ManaDrainValue + " mana per hit";
	}

	public override string GetItemInfo()
	{
		_infoText = base.GetItemInfo();
		// Every "#i" in the base info text becomes "5".
		_infoText = _infoText.Replace("#i", m_ManaDrainValue.ToString());
		return _infoText;
	}
}
