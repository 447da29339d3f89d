/// <summary>
/// Describes the large gem pack. InAppBase.Buy adds 25 gems, and the description reads "25 Gems"
/// until GetInfo finds localized text.
/// </summary>
public class LargeGem : InAppBase
{
	public LargeGem()
	{
		m_InAppItemType = GlobalVariables.InAppItemType.LargeGem;
		m_InAppType = GlobalVariables.InAppType.Gem;
		m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Gems_Large_Info;
		m_Sku = "com.eltador.arcaneknight.largegem";
		m_Identifier = "com.eltador.arcaneknight.largegem";
		m_ItemName = "Large Gem Package";
		m_PackageContains = 25;
		m_ItemDescription = m_PackageContains + " Gems";
	}
}
