/*
 * Table of misc item definitions indexed by each MiscItemTypes value as a byte; only the two arrow
 * slots are filled, and the others stay null.
 */
using UnityEngine;

public class MiscItems
{
	public MiscItemData[] m_MiscItems;

	public MiscItems()
	{
        m_MiscItems = new MiscItemData[System.Enum.GetNames(typeof(GlobalVariables.MiscItemTypes)).Length];
        m_MiscItems[(byte)GlobalVariables.MiscItemTypes.ExposiveArrow] = new ExplosiveArrow();
        m_MiscItems[(byte)GlobalVariables.MiscItemTypes.OrdinaryArrow] = new OrdinaryArrow();
	}
}
