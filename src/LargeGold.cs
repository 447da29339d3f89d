/// <summary>
/// Describes the large gold pack. InAppBase.Buy adds 25000 coins, and the description reads "25000
/// Coins" until GetInfo finds localized text.
/// </summary>
public class LargeGold : InAppBase
{
	public LargeGold()
	{
		m_InAppItemType = GlobalVariables.InAppItemType.LargeGold;
		m_InAppType = GlobalVariables.InAppType.Gold;
		m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Golds_Large_Info;
		m_Sku = "com.eltador.arcaneknight.largegold";
		m_Identifier = "com.eltador.arcaneknight.largegold";
		m_ItemName = "Large Gold Package";
		m_PackageContains = 25000;
		m_ItemDescription = m_PackageContains + " Coins";
	}
}
