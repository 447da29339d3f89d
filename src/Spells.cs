/*
 * Builds the spell list with one slot fewer than SpellTypes has members. The five spells fill it
 * in a fixed order.
 */
using System;

public class Spells
{
	public SpellData[] m_Spells;

	public Spells()
	{
		m_Spells = new SpellData[Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1];
		m_Spells[0] = new MagicShieldData();
		m_Spells[1] = new HealingData();
		m_Spells[2] = new FireMassData();
		m_Spells[3] = new FreezeData();
		m_Spells[4] = new LightningHorsemanData();
	}
}
