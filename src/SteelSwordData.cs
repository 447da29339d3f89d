/// <summary>
/// Defines the unenchanted steel sword entry: no required stat, a single None ability and the
/// SteelSword type. Price and required stat value are not assigned here.
/// </summary>
public class SteelSwordData : WeaponData
{
	public SteelSwordData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Swords_SteelSwordName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Sword_SteelSwordInfo.ToString();
		m_ItemName = "Steel Sword";
		m_ItemInfo = "\nUnenchanted steel sword";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_WeaponType = GlobalVariables.WeaponTypes.Sword;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.None };
		m_SwordType = GlobalVariables.SwordTypes.SteelSword;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
