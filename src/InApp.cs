/*
 * Defines the store's in-app items as subclasses of InAppBase whose constructors only fill
 * inherited fields: item type, purchase category, localization key, store SKU and identifier,
 * display name, quantity and description. RemoveAds is the single non-consumable item. The other
 * six are gold or gem packs in three sizes. In the packs the description is built from the
 * quantity, so the quantity has to be assigned first.
 */
using UnityEngine;

using System.Collections.Generic;//Added for list

using System.IO;//Added for file reading

using System;//Used to dateTime
 

/// <summary>
/// PERMANENT ----- Remove Ads
/// </summary>
public class RemoveAds : InAppBase
{

    /// <summary>
    /// Non-consumable purchase with a quantity of 1. Unlike the packs, its description is fixed
    /// text and does not follow m_PackageContains.
    /// </summary>
    public RemoveAds()
    { m_InAppItemType = GlobalVariables.InAppItemType.RemoveAds;
      m_InAppType = GlobalVariables.InAppType.NonConsumable;
      m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_RemoveAds_Info;
      // Every class here sets m_Sku and m_Identifier to the same string, so a product ID change
      // has to be made in both fields.
      m_Sku = "com.eltador.arcaneknight.removeads";
      m_Identifier = "com.eltador.arcaneknight.removeads";
      m_ItemName = "Remove Ads";
      m_PackageContains = 1;
      m_ItemDescription = "This Remove forced ads from game" ;
      }

}
/// <summary>
/// Item  Smallgold
/// </summary>
public class SmallGold : InAppBase
{

    /// <summary>
    /// Gold pack of 5000 coins. The medium and extra-large gold packs follow the same pattern with
    /// 10000 and 50000.
    /// </summary>
    public SmallGold()
    { m_InAppItemType = GlobalVariables.InAppItemType.SmallGold;
      m_InAppType = GlobalVariables.InAppType.Gold;
      m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Golds_Small_Info;
      m_Sku = "com.eltador.arcaneknight.smallgold";
      m_Identifier = "com.eltador.arcaneknight.smallgold";
      m_ItemName = "Small Gold Package";
      m_PackageContains = 5000;
      // Adding an int to a string concatenates, giving "5000 Coins". Placed before the quantity
      // assignment, it would read whatever m_PackageContains held earlier.
      m_ItemDescription = m_PackageContains + " Coins";
      }

}

 
 
/// <summary>
/// Item MediumGold
/// </summary>
public class MediumGold : InAppBase
{

    public MediumGold()
    {
        m_InAppItemType = GlobalVariables.InAppItemType.MediumGold;
        m_InAppType = GlobalVariables.InAppType.Gold;
        m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Golds_Medium_Info;
        m_Sku = "com.eltador.arcaneknight.mediumgold";
        m_Identifier = "com.eltador.arcaneknight.mediumgold";
        m_ItemName = "Medium Gold Package";
        m_PackageContains = 10000;
        // Gives "10000 Coins", so the text tracks the quantity set just above.
        m_ItemDescription = m_PackageContains + " Coins";
		}

}
 

/// <summary>
/// Item XLargeGold
/// </summary>
public class XLargeGold : InAppBase
{

    public XLargeGold()
    { m_InAppItemType = GlobalVariables.InAppItemType.XLargeGold;
        m_InAppType = GlobalVariables.InAppType.Gold;
        m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Golds_XLarge_Info;
        m_Sku = "com.eltador.arcaneknight.xlargegold";
        m_Identifier = "com.eltador.arcaneknight.xlargegold";
        m_ItemName = "XLarge Gold Package";
        m_PackageContains = 50000;
        // Gives "50000 Coins", five times the medium pack's amount.
        m_ItemDescription = m_PackageContains + " Coins";
		}

}


/// <summary>
/// Item SmallGem
/// </summary>
public class SmallGem : InAppBase
{

    /// <summary>
    /// Gem packs mirror the gold ones but use InAppType.Gem and count gems: 5, 10 and 50 for small,
    /// medium and extra-large.
    /// </summary>
    public SmallGem()
    { m_InAppItemType = GlobalVariables.InAppItemType.SmallGem;
      m_InAppType = GlobalVariables.InAppType.Gem;
      m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Gems_Small_Info;
      m_Sku = "com.eltador.arcaneknight.smallgem";
      m_Identifier = "com.eltador.arcaneknight.smallgem";
      m_ItemName = "Small Gem Package" ;
      m_PackageContains = 5;
      // Gives "5 Gems". Gem descriptions use the " Gems" suffix instead of " Coins".
      m_ItemDescription = m_PackageContains + " Gems";
      }

}
 
/// <summary>
/// Item MediumGem
/// </summary>
public class MediumGem : InAppBase
{

    public MediumGem()
    { m_InAppItemType = GlobalVariables.InAppItemType.MediumGem;
      m_InAppType = GlobalVariables.InAppType.Gem;
      m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Gems_Medium_Info;
      m_Sku = "com.eltador.arcaneknight.mediumgem";
      m_Identifier = "com.eltador.arcaneknight.mediumgem";
      m_ItemName = "Medium Gem Package";
      m_PackageContains = 10;
      m_ItemDescription = m_PackageContains + " Gems";
      }

}
/// <summary>
/// Item XLargeGem
/// </summary>
public class XLargeGem : InAppBase
{

    public XLargeGem()
    { m_InAppItemType = GlobalVariables.InAppItemType.XLargeGem;
        m_InAppType = GlobalVariables.InAppType.Gem;
      m_LocalizationKey = LocalizationManager.LocalizationKeys.InApp_Gems_XLarge_Info;
      m_Sku = "com.eltador.arcaneknight.xlargegem";
      m_Identifier = "com.eltador.arcaneknight.xlargegem";
      m_ItemName = "Xlarge Gem Package";
      m_PackageContains = 50;
      m_ItemDescription = m_PackageContains + " Gems";
      }

}
