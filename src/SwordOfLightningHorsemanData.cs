/// <summary>
/// Sets up the lightning sword entry: localization keys for name and info, a Strength requirement
/// of 8, a price of 9200 and the single LightningHorseman ability.
/// </summary>
public class SwordOfLightningHorsemanData : WeaponData
{
	public SwordOfLightningHorsemanData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Sword_LightningName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Sword_LightningInfo.ToString();
		m_ItemName = "Lightning Sword";
		m_ItemInfo = "\nLightning spell level +1";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 8;
		m_Price = 9200;
		m_WeaponType = GlobalVariables.WeaponTypes.Sword;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.LightningHorseman };
		// Only the sword type is set; WeaponData indexes the sword selection and counters with
		// this value.
		m_SwordType = GlobalVariables.SwordTypes.SwordOfLightingHorseman;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
