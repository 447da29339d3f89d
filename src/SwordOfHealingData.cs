/// <summary>
/// Sets up the healing sword entry: localization keys for name and info, a Strength requirement of
/// 3, a price of 3500 and the single Healing ability.
/// </summary>
public class SwordOfHealingData : WeaponData
{
	public SwordOfHealingData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Sword_HealingSwordName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Sword_HealingSwordInfo.ToString();
		m_ItemName = "Healing Sword";
		m_ItemInfo = "\nHealing spell level+1";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 3;
		m_Price = 3500;
		m_WeaponType = GlobalVariables.WeaponTypes.Sword;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.Healing };
		// Only the sword type is set; WeaponData indexes the sword selection and purchase counts
		// with it.
		m_SwordType = GlobalVariables.SwordTypes.SwordOfHealing;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
