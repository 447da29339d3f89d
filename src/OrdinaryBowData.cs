/// <summary>
/// Defines the unenchanted longbow entry: no required stat, a single None ability and the Ordinary
/// bow type. Price and required stat value are not assigned here.
/// </summary>
public class OrdinaryBowData : WeaponData
{
	public OrdinaryBowData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Bows_LongbowName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Bows_LongbowInfo.ToString();
		m_ItemName = "Longbow";
		m_ItemInfo = "\nUnenchanted longbow";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_WeaponType = GlobalVariables.WeaponTypes.Bow;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.None };
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.None;
		m_BowType = GlobalVariables.BowTypes.Ordinary;
	}
}
