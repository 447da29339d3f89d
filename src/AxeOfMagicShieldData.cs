/// <summary>
/// Sets up the shield axe entry: localization keys for name and info, a Strength requirement of 4
/// and a price of 2500.
/// </summary>
public class AxeOfMagicShieldData : WeaponData
{
	public AxeOfMagicShieldData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Axes_ShieldAxeName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Axes_ShieldAxeInfo.ToString();
		m_ItemName = "Shield Axe";
		m_ItemInfo = "\nMagic shield spell level+1";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 4;
		m_Price = 2500;
		m_WeaponType = GlobalVariables.WeaponTypes.Axe;
		// The one ability slot is never assigned, so it holds the enum's zero value.
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1];
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.AxeOfMagicShield;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
