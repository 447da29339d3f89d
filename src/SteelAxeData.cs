/// <summary>
/// Defines the unenchanted steel axe entry: no required stat, a single None ability and the
/// SteelAxe type. Price and required stat value are not assigned here.
/// </summary>
public class SteelAxeData : WeaponData
{
	public SteelAxeData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Axes_StellAxeName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Axes_StellAxeInfo.ToString();
		m_ItemName = "Steel Axe";
		m_ItemInfo = "\nUnenchanted steel axe";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_WeaponType = GlobalVariables.WeaponTypes.Axe;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.None };
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.SteelAxe;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
