/// <summary>
/// Sets up the fire axe catalog entry: localization keys for its name and info, plain name and info
/// text, a Strength requirement of 5, a price of 6000 and the single FireMass ability.
/// </summary>
public class AxeOfFireMassData : WeaponData
{
	public AxeOfFireMassData()
	{
		_NameStr = LocalizationManager.LocalizationKeys.Market_Axes_FireAxeName.ToString();
		_InfoStr = LocalizationManager.LocalizationKeys.Market_Axes_FireAxeInfo.ToString();
		m_ItemName = "Fire Axe";
		m_ItemInfo = "\nFireball spell level+1";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.Strength;
		m_RequiredStatValue = 5;
		m_Price = 6000;
		m_WeaponType = GlobalVariables.WeaponTypes.Axe;
		m_SpecialAbilityTypes = new GlobalVariables.WeaponSpecialAbilityTypes[1] { GlobalVariables.WeaponSpecialAbilityTypes.FireMass };
		m_SwordType = GlobalVariables.SwordTypes.None;
		m_AxeType = GlobalVariables.AxeTypes.AxeOfFireMass;
		m_BowType = GlobalVariables.BowTypes.None;
	}
}
