/// <summary>
/// Sets up the freeze axe entry: localization keys for name and info, a Strength requirement of 6,
/// a price of 8200 and the single Freeze ability.
/// </summary>
public class AxeOfFreezeData : WeaponData
{
	public AxeOfFreezeData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Axes_FreezeAxeName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Axes_FreezeAxeInfo.ToString();
		m_ItemName = "Freeze Axe";
		m_ItemInfo = "\nFreeze spell level+1";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 6;
		m_Price = 8200;
		m_WeaponType = GlobalVariables.WeaponTypes.Axe;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.Freeze };
		m_SwordType = GlobalVariables.SwordTypes.None;
		// Only the axe type is set, and WeaponData uses its value to index the axe selection list
		// and the owned-axe counters.
		m_AxeType = GlobalVariables.AxeTypes.AxeOfFreeze;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
