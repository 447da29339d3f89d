/*
 * Defines the lich bow entry: Strength 5, price 13000 and the ManaDrain ability at 3 mana per hit.
 * It also writes that drain value into its info text.
 */
using System;

public class BowOfLichData : WeaponData
{
	private string _infoText;

	public BowOfLichData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Bows_BowOfLichName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Bows_BowOfLichInfo.ToString();
		m_ItemName = "Bow Of Lich";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 5;
		m_Price = 13000;
		m_WeaponType = GlobalVariables.WeaponTypes.Bow;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.ManaDrain };
		m_ManaDrainValue = 3;
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.BowOfLich;
		// Composed after m_ManaDrainValue is set, so it reads "Drains 3 mana per hit".
		m_ItemInfo = "\nDrains " + m_ManaDrainValue + " mana per hit";
	}

	public override string GetItemInfo()
	{
		_infoText = base.GetItemInfo();
		// Every "#i" in the base info text becomes "3".
		_infoText = _infoText.Replace("#i", m_ManaDrainValue.ToString());
		return _infoText;
	}
}
