/*
 * Builds the weapon catalog as three arrays, one per weapon kind. Each array has one slot fewer
 * than its type enum has members. Five swords, five axes and three bows fill their slots from 0 in
 * a fixed order.
 */
using System;

public class Weapons
{
	public WeaponData[] m_Swords;

	public WeaponData[] m_Axes;

	public WeaponData[] m_Bows;

	public Weapons()
	{
		// A SwordTypes value used as an index must line up with the position given to that sword
		// here.
		m_Swords = new WeaponData[Enum.GetNames(typeof(GlobalVariables.SwordTypes)).Length - 1];
		m_Swords[0] = new SteelSwordData();
		m_Swords[1] = new SwordOfHealingData();
		m_Swords[2] = new SwordOfVampireData();
		m_Swords[3] = new SwordOfLightningHorsemanData();
		m_Swords[4] = new SwordOfLichData();
		m_Axes = new WeaponData[Enum.GetNames(typeof(GlobalVariables.AxeTypes)).Length - 1];
		m_Axes[0] = new SteelAxeData();
		m_Axes[1] = new AxeOfMagicShieldData();
		m_Axes[2] = new AxeOfFireMassData();
		m_Axes[3] = new AxeOfFreezeData();
		m_Axes[4] = new AxeOfVampireData();
		m_Bows = new WeaponData[Enum.GetNames(typeof(GlobalVariables.BowTypes)).Length - 1];
		m_Bows[0] = new OrdinaryBowData();
		m_Bows[1] = new BowOfLichData();
		m_Bows[2] = new BowOfVampireData();
	}
}
