/*
 * Builds the store catalog with one slot per InAppItemType member. Slots are filled in order: four
 * gold packs, four gem packs, the coin doubler and remove-ads.
 */
using System;

public class InAppData
{
	public InAppBase[] m_InAppItems;

	public InAppData()
	{
		m_InAppItems = new InAppBase[Enum.GetNames(typeof(GlobalVariables.InAppItemType)).Length];
		m_InAppItems[0] = new SmallGold();
		m_InAppItems[1] = new MediumGold();
		m_InAppItems[2] = new LargeGold();
		m_InAppItems[3] = new XLargeGold();
		m_InAppItems[4] = new SmallGem();
		m_InAppItems[5] = new MediumGem();
		m_InAppItems[6] = new LargeGem();
		m_InAppItems[7] = new XLargeGem();
		m_InAppItems[8] = new CoinDoubler();
		m_InAppItems[9] = new RemoveAds();
	}
}
