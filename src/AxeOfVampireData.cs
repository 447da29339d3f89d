/*
 * Defines the vampiric axe entry: Strength 10, price 15000 and the BloodDrain ability at 2 HP per
 * hit. It also writes that drain value into its info text.
 */
using System;

public class AxeOfVampireData : WeaponData
{
	private string _infoText;

	public AxeOfVampireData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Axes_VampiricAxeName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Axes_VampiricAxeInfo.ToString();
		m_ItemName = "Vampiric Axe";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 10;
		m_Price = 15000;
		m_WeaponType = GlobalVariables.WeaponTypes.Axe;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.BloodDrain };
		m_BloodDrainValue = 2;
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.AxeOfVampire;
		m_BowType = GlobalVariables.BowTypes.None;
		// Built after m_BloodDrainValue is set, so the text reads "Drains 2 HP per hit" after a
		// leading line break.
		m_ItemInfo = "\nDrains " + m_BloodDrainValue + " HP per hit";
	}

	public override string GetItemInfo()
	{
		_infoText = base.GetItemInfo();
		// Every "#i" in the base info becomes the drain value, here "2".
		_infoText = _infoText.Replace("#i", m_BloodDrainValue.ToString());
		return _infoText;
	}
}
