/// <summary>
/// Describes the coin doubler purchase. Because it is NonConsumable, InAppBase.Buy stores a
/// PlayerPrefs flag named after the item type instead of adding currency.
/// </summary>
public class CoinDoubler : InAppBase
{
	public CoinDoubler()
	{
		m_InAppItemType = GlobalVariables.InAppItemType.CoinDoubler;
		m_InAppType = GlobalVariables.InAppType.NonConsumable;
		m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_CoinDoubler_Info;
		m_Sku = "com.eltador.arcaneknight.coindoubler";
		m_Identifier = "com.eltador.arcaneknight.coindoubler";
		m_ItemName = "Coin Doubler";
		m_PackageContains = 1;
		m_ItemDescription = "Double coins you earned";
	}
}
