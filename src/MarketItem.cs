using UnityEngine;

public class MarketItem : MonoBehaviour {

	//Item, which taken from market data, is stored in a private value as a base item. Every created item must have a base item type.
	private ItemBase m_MyItemBase;
	
	/// <summary>
	/// "Container" is a list of game objects that used by markets scroll view.
	/// Stretch, container and panel object are in a Market Item set with the order of stretch-container-panel.
	/// </summary>
	private Transform m_MyContainer;
	
	/// <summary>
	/// We need all items in a container as an array.
	/// Because market items are the childs of "container" object, we can use them as an array.
	/// </summary>
	private MarketItem[] m_AllItemsInContainer;
	
	/// <summary>
	/// When we buy an item, next item must be available as well.
	/// So we can reach to the next item from the array that we get from a container's childs.
	/// </summary>
	private MarketItem m_NextItem;
	
	//Item Sprite image is used to show what kind of item is this, either sword, axe, bow, arrow, armor or horse.
	public UISprite m_ItemSprite;
	
	/// <summary>
	/// Stretch object is used to reach a container to access its childs as an array.
	/// </summary>
	public UIStretch m_Strech;
	
	/// <summary>
	/// This enum showing what kind of item this is. If it is sword, axe, bow, arrow, armor or horse.
	/// This enum is working as a filter for different items' set some times.
	/// </summary>
	public GlobalVariables.MarketTabs m_ItemType;
	
	//All items set must be reach through this item set. This variable is created from a item array in a item base script.
	public ItemBase[] m_ItemSet;
	
	//We must show the items with the upgrade concept. This code uses 0,1,2,3... numbered item sets and shows the last purchased item.
	public int m_MaxPurchasedIndex;
	
	//Item index shows its ID in a set. ID = 0 means this is the base item.
	public int m_ItemIndex;
	
	//Current selected item shows the current equipped item as a ItemBase type so we know which item is currently using.
	public ItemBase m_CurrentSelectedItemBase;
	
	//Current stat value of a player. This stat is showing if an item is usable by player or not.
	private int m_CurrentStatValue;
	
	/// <summary>
	/// MarketUI used here to get Market wait time (to refresh all items) or current item images for the new market refresh.
	/// Because items are being changed with the animation after a while.
	/// </summary>
	public MarketUI m_MarketUI;
	
	/// <summary>
	/// Public items are as an item info from the UI.
	/// </summary>
	public UILabel m_ItemName, m_ItemInfo, m_ItemPrice, m_ItemPrice2;
	public UISprite m_ItemImage;
	
	/// <summary>
	/// Item image sprites are being changed after a while contnuously like a slot meacine.
	/// This change with an animation so after a while items change their image automatically.
	/// This private value is used to change a sprite image alpha value with a simple formula.
	/// </summary>
	private Color m_ItemImageColor;
		
	/// <summary>
	/// Items can be locked with the "lock" image. 
	/// It is seen when the refreshed image is changed to a new image.
	/// If we can not change an image for the new item sprite then this shows the item is locked.
	/// </summary>
	public UISprite m_LockImage;
	
	//This object is a button to purchase an item.
	public GameObject m_BuyButton;
	public UISprite m_BuyButtonSprite;
	
	/// <summary>
	/// Arrows and things like that is not a weapon or armor. This button is a different "Buy" button for this purposes.
	/// </summary>
	private float _BuyButtonDisabledAlpha = 0.5f;
	private float _BuyButtonDefaultAlpha = 1.0f;
	public GameObject m_BuyButton2;
	
	//Equip buttons are for using bought items.
	public GameObject m_EquipButton, m_EquipButton2;
	public UILabel m_EquipButton2Label;
	
	//Just for armor not for anything else, we can use and unuse one armor. So we can equip or unequip one armor.
	public GameObject m_UnEquipButton;
	
	//If the item is equipped we can show it with the equipped button. Equipped button is showing that this item is usable now.
	public GameObject m_EquippedButton, m_EquippedButton2, m_EquippedButton3;
	public UILabel m_EquippedButton2Label;
	
	//If we do not have the required stats for an item, we must show what stat is requriring. By using a sprite icon and value.
	public GameObject m_ItemReq;
	public UILabel m_ItemReqLabel;
	public UISprite m_ItemReqImage;
	
	/// <summary>
	/// Instead of a different scene we use an object to open a popup and show 
	/// buttons to open the in app shop.
	/// </summary>
	public GameObject m_InAppPopUpGO;
	
	public Camera m_MainCamera;
	
	/// <summary>
	/// Some sound FX used but not every item has a sound FX.
	/// </summary>
	public SoundFx m_BuyItemSound, m_SwordSound, m_AxeSound, m_BowSound, m_ArrowSound, m_ArmorSound, m_HorseArmorSound, m_HorseSound;
		
	/// <summary>
	/// Required stats must be reached with the tree enum values.
	/// To get a sprite image for a required stat we need to reach them at first.
	/// </summary>
	private string m_StrengtSpriteName = "Str";
	private string m_HealtSpriteName = "Health";
	private string m_MagicSpriteName = "Magic";
	
	private void Awake()
	{
	}

	/// <summary>
	/// Every item gains its own color and stats only button states are similar.
	/// By resetting all buttons state, we can make all item buttons disabled.
	/// Only button states are not reseted but also an order is given by ordering having a disabled order.
	/// This order is hidden all item buttons.
	/// </summary>
	/// <param name="state">State.</param>
	private void SetAllButtonState(bool state)
	{
		m_ItemName.gameObject.SetActive(state);
		m_ItemInfo.gameObject.SetActive(state);
		m_BuyButton.SetActive(state);
		m_BuyButton2.SetActive(state);
		m_EquipButton.SetActive(state);
		m_EquipButton2.SetActive(state);
		m_UnEquipButton.SetActive(state);
		m_EquippedButton.SetActive(state);
		m_EquippedButton2.SetActive(state);
		m_EquippedButton3.SetActive(state);
		m_ItemReq.SetActive(state);
		m_LockImage.gameObject.SetActive(state);
	}
	
	/// <summary>
	/// Using all data for creation of ui all button states are changed to disabled order for every items in the market.
	/// </summary>
	private void ResetAllItems()
	{
		SetAllButtonState(false);
		m_BuyButton.GetComponent<UIButton>().isEnabled = true;
	}
	
	/// <summary>
	/// Getting an item base from item set, every item has a different stat and different required stat pair.
	/// Required stat type is setting the UI sprite and for this aim gets a current stats of player.
	/// Players current stats are coming from its data.
	/// </summary>
	private void SetReqValues()
	{
		if (m_MyItemBase.m_RequiredPlayerStat == GlobalVariables.PlayerStats.Strength)
		{
			m_CurrentStatValue = GlobalVariables.m_AllData.m_PlayerData.m_Strength;
			m_ItemReqImage.spriteName = m_StrengtSpriteName;
		}
		
		else if (m_MyItemBase.m_RequiredPlayerStat == GlobalVariables.PlayerStats.Health)
		{
			m_CurrentStatValue = GlobalVariables.m_AllData.m_PlayerData.m_Health;
			m_ItemReqImage.spriteName = m_HealtSpriteName;
		}
		
		else if (m_MyItemBase.m_RequiredPlayerStat == GlobalVariables.PlayerStats.Magic)
		{
			m_CurrentStatValue = GlobalVariables.m_AllData.m_PlayerData.m_Magic;
			m_ItemReqImage.spriteName = m_MagicSpriteName;
		}
		
		else
		{
			// With no known required stat, 1000 stands in as the player's value, so the
			// requirement check only blocks items whose required value is above 1000.
			m_CurrentStatValue = 1000;
		}
		
		m_ItemReqLabel.text = m_MyItemBase.m_RequiredStatValue.ToString();
	}
	
	/// <summary>
	/// Using all data here a new market item must be created by its order and index.
	/// </summary>
	public void PrepareUI()
	{
		// ResetAllItems hides everything and re-enables the buy button, because an earlier pass
		// may have disabled it for a missing stat.
		ResetAllItems();
		//Change alpha value of color.
		m_ItemImageColor = m_ItemImage.color;
		m_ItemImageColor.a = 1.0f;
		m_ItemImage.color = m_ItemImageColor;
		// All widgets are turned on for the data fill and then hidden again below. Only the
		// branches after that decide what ends up visible.
		SetAllButtonState(true);
		//Getting item set from a item base to get his stats.
		m_MyItemBase = m_ItemSet[m_ItemIndex];
		
		// The name, info and price always come from the slot at m_ItemIndex, so a locked or
		// unlisted item still shows its real text and price.
		m_ItemName.text = m_ItemSet[m_ItemIndex].ItemName;
		m_ItemInfo.text = m_ItemSet[m_ItemIndex].GetItemInfo();
		
		SetReqValues();
		
		m_ItemPrice.text = m_ItemSet[m_ItemIndex].m_Price.ToString();
		
		SetAllButtonState(false);
		
		// Both the disabled and default colors are copied from the sprite after setting alpha, so
		// the button keeps the same tint whether or not it is enabled.
		m_BuyButtonSprite.alpha = _BuyButtonDefaultAlpha;
		m_BuyButton.GetComponent<UIButton>().disabledColor = m_BuyButtonSprite.color;
		m_BuyButton.GetComponent<UIButton>().defaultColor = m_BuyButtonSprite.color;
		
		// Every category except arrows is an upgrade chain. An item with index up to one past
		// m_MaxPurchasedIndex is visible, and anything beyond that is drawn locked. Example: with
		// m_MaxPurchasedIndex 2, items 0 to 2 are owned, item 3 is buyable and item 4 onward are
		// locked.
		if (m_ItemType != GlobalVariables.MarketTabs.Arrow)
		{
			if (m_ItemIndex <= m_MaxPurchasedIndex + 1)
			{
				m_ItemName.gameObject.SetActive(true);
				m_ItemInfo.gameObject.SetActive(true);
				
				// Exactly one item, the one right after the highest purchase, gets a buy button.
				// Lower indices are already owned and only get equip or equipped states.
				if (m_ItemIndex == m_MaxPurchasedIndex + 1)
				{
					m_BuyButton.SetActive(true);
					
					// The buy button stays visible but is faded and disabled when the player's
					// stat is below the requirement. The requirement badge is shown only in this
					// case.
					if (m_MyItemBase.m_RequiredStatValue > m_CurrentStatValue)
					{
						m_BuyButtonSprite.alpha = _BuyButtonDisabledAlpha;
						
						m_BuyButton.GetComponent<UIButton>().disabledColor = m_BuyButtonSprite.color;
						m_BuyButton.GetComponent<UIButton>().defaultColor = m_BuyButtonSprite.color;
						
						m_BuyButton.GetComponent<UIButton>().isEnabled = false;
						
						m_ItemReq.SetActive(true);
					}
				}
				
				else
				{
					// This item is the current selection. For weapons, the equipped look depends
					// on whether this item is also the globally current weapon. Armor, horse armor
					// and horses always show the plain equipped button.
					if (m_CurrentSelectedItemBase == m_ItemSet[m_ItemIndex])//base is my own item
					{
						if (m_ItemType == GlobalVariables.MarketTabs.Axe || m_ItemType == GlobalVariables.MarketTabs.Sword ||
							m_ItemType == GlobalVariables.MarketTabs.Bow)//show normal buttons
						{
							// The cast assumes every item in a sword, axe or bow set is
							// WeaponData.
							if (GlobalVariables.m_CurrentWeaponData != (WeaponData) m_ItemSet[m_ItemIndex])
							{
								m_EquippedButton3.SetActive(true);
							}
						
							else
							{
								m_EquippedButton.SetActive(true);
							}
						}
					
						else//buttons looks like Unequip
						{
							m_EquippedButton.SetActive(true);
						}
					}
				
					else
					{
						// Armor index 0 is the fur. It is bought separately from the upgrade
						// chain, so it can still need a buy button, or can toggle between equip
						// and unequip.
						if (m_ItemType == GlobalVariables.MarketTabs.Armor &&  m_ItemIndex == 0)
						{
							if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought)
							{
								if (GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing)
								{
									m_UnEquipButton.SetActive(true);
								}
							
								else
								{
									m_EquipButton.SetActive(true);
								}
							}
						
							else
							{
								m_BuyButton.SetActive(true);
							}
						}
					
						else 
						{
							m_EquipButton.SetActive(true);
						}
					}
				}
			}
		
			else
			{
				// Locked items are drawn at half alpha with the lock image shown.
				m_ItemImageColor = m_ItemImage.color;
				m_ItemImageColor.a = 0.5f;
				m_ItemImage.color = m_ItemImageColor;
				m_LockImage.gameObject.SetActive(true);
			}
		}
		
		else//arrows purchased instantly
		{
			m_ItemName.gameObject.SetActive(true);
			m_ItemInfo.gameObject.SetActive(true);
			
			// For arrows, the item index doubles as the MiscItemTypes value, so the set order must
			// match that enum.
			if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == (GlobalVariables.MiscItemTypes) m_ItemIndex)
			{
				if (m_ItemIndex == 0)
				{
					m_EquippedButton.SetActive(true);
				}
			
				else
				{
					m_EquippedButton2.SetActive(true);
				}
			}
			else
			{
				if (m_ItemIndex == 0)
				{
					m_EquipButton.SetActive(true);
				}
			
				else
				{
					m_EquipButton2.SetActive(true);
				}
			}
			
			// Only arrow index 1 shows a stock count and a buy button. Its price label is the unit
			// price times m_CountPerPurchase; for example, 5 per arrow times 10 arrows shows 50.
			if (m_ItemIndex == 1)
			{
				m_EquipButton2Label.text = LocalizationManager.GetTextValue(LocalizationManager.LocalizationKeys.Menu_Buttons_Equip.ToString()) + " - " + GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[m_ItemIndex];
				m_EquippedButton2Label.text = LocalizationManager.GetTextValue(LocalizationManager.LocalizationKeys.Menu_Buttons_Equipped.ToString()) + " - " + GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[m_ItemIndex];
				m_BuyButton2.SetActive(true);
				// This cast assumes the arrow set's entry at index 1 is an ExplosiveArrow.
				m_ItemPrice2.text = (m_ItemSet[m_ItemIndex].m_Price * ((ExplosiveArrow) m_ItemSet[m_ItemIndex]).m_CountPerPurchase).ToString();
			}
		}
	}
	
	/// <summary>
	/// Called with the buy button "on click". Every item have its own buy routine.
	/// </summary>
	public void Buy()
	{
		//Getting every child with the same parent (container).
		m_MyContainer = m_Strech.container.transform;
		// The container's MarketItem children are assumed to be in set order, because the next
		// item is looked up by m_ItemIndex + 1.
		m_AllItemsInContainer = m_MyContainer.GetComponentsInChildren<MarketItem>();
		
		// When ItemBase.Buy returns false, the in-app purchase popup opens and no button state
		// changes.
		if (m_MyItemBase.Buy())
		{
			if (m_BuyItemSound != null)
			{
				m_BuyItemSound.PlayWithoutAnyRestriction();
			}
			
			if (m_ItemType != GlobalVariables.MarketTabs.Arrow)
			{
				BuyItem();
			}
			
			else
			{
				BuyArrow();
			}
		}
		
		else
		{
			m_InAppPopUpGO.SetActive(true);
		}
	}
	
	/// <summary>
	/// Change states of buttons here for an item and after that release the next item for market.
	/// </summary>
	private void BuyItem()
	{
		m_BuyButton.SetActive(false);
		m_EquipButton.SetActive(true);
		SetNextItemAvailable();
	}
	
	/// <summary>
	/// Change states of buttons here for an arrow.
	/// </summary>
	private void BuyArrow()
	{
		m_EquipButton2Label.text = LocalizationManager.GetTextValue(LocalizationManager.LocalizationKeys.Menu_Buttons_Equip.ToString()) + " - " + GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[m_ItemIndex];
		m_EquippedButton2Label.text = LocalizationManager.GetTextValue(LocalizationManager.LocalizationKeys.Menu_Buttons_Equipped.ToString()) + " - " + GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[m_ItemIndex];
	}
	
	/// <summary>
	/// Set the next item available. Changing next item locking state.
	/// </summary>
	private void SetNextItemAvailable()
	{
		// Buying the fur does not advance the armor chain, and the last item in a set has no
		// successor.
		if (m_ItemType == GlobalVariables.MarketTabs.Armor && m_ItemIndex == 0)
		{
			return;
		}
		
		else if (m_ItemIndex + 1 == m_ItemSet.Length)
		{//we have reached to the last upgrade
			return;
		}
		
		m_NextItem = m_AllItemsInContainer[m_ItemIndex + 1];
		// The next item takes its sprite from the MarketUI's current image list before it is
		// rebuilt, so it does not keep its locked image.
		m_NextItem.m_ItemImage.spriteName = m_MarketUI.m_CurrentItemImages[m_ItemIndex + 1];
		// The next item is rebuilt with a raised m_MaxPurchasedIndex, which makes it owned in its
		// own view and turns its successor into the buyable one.
		m_NextItem.m_MaxPurchasedIndex = m_MaxPurchasedIndex + 1;
			
		m_NextItem.PrepareUI();
	}
	
	
	/// <summary>
	/// Called with the equip button to use an item. Every item have its own routine for using an item.
	/// After using an item create player with the new item to show the changes.
	/// </summary>
	public void Equip()
	{
		m_MyContainer = m_Strech.container.transform;
		
		m_AllItemsInContainer = m_MyContainer.GetComponentsInChildren<MarketItem>();
		
		// The buttons are updated and the rider is rebuilt only when Use succeeds.
		if (m_MyItemBase.Use())
		{
			if (m_ItemType != GlobalVariables.MarketTabs.Arrow)
			{
				EquipItem();
			}
			
			else
			{
				EquipArrow();
			}
			
			m_MarketUI.m_ItemSelection.CreateRider();
		}
	}
	
	/// <summary>
	/// Only armor aim is has un-equip button.
	/// </summary>
	public void UnEquip()
	{
		//only fur, call when un-equip for fur now 
		if (m_ItemType == GlobalVariables.MarketTabs.Armor && m_ItemIndex == 0)
		{
			// Calling Use on the fur again is relied on to take it off. Its result is not checked.
			m_MyItemBase.Use();
			
			m_EquipButton.SetActive(true);
			
			m_EquippedButton3.SetActive(false);
			m_UnEquipButton.SetActive(false);
			
			m_MarketUI.m_ItemSelection.CreateRider();
		}
	}
	
	/// <summary>
	/// Some items have the similar equip routine in fact so playing an item sound fx and equip code is the first step.
	/// </summary>
	private void EquipItem()
	{
		PlayItemSound();
		
		// Non-fur armor uses the shared single-equipped logic, while the fur toggles on its own
		// without clearing other armor's equipped state.
		if (m_ItemType == GlobalVariables.MarketTabs.Armor && m_ItemIndex != 0)
		{
			SetAllItemStates();
		}
		
		else if (m_ItemType == GlobalVariables.MarketTabs.Armor && m_ItemIndex == 0)
		{
			m_EquipButton.SetActive(false);
			m_EquippedButton3.SetActive(false);
			m_UnEquipButton.SetActive(true);
		}
		
		else
		{
			SetAllItemStates();
		}
	}
	
	/// <summary>
	/// Using item sound based on the item.
	/// </summary>
	private void PlayItemSound()
	{
		if (m_ItemType == GlobalVariables.MarketTabs.Sword)
		{
			if (m_SwordSound != null)
			{
				m_SwordSound.PlayWithoutAnyRestriction();
			}
		}
		
		else if (m_ItemType == GlobalVariables.MarketTabs.Axe)
		{
			if (m_AxeSound != null)
			{
				m_AxeSound.PlayWithoutAnyRestriction();
			}
		}
		
		else if (m_ItemType == GlobalVariables.MarketTabs.Bow)
		{
			if (m_BowSound != null)
			{
				m_BowSound.PlayWithoutAnyRestriction();
			}
		}
		
		else if (m_ItemType == GlobalVariables.MarketTabs.Armor)
		{
			if (m_ArmorSound != null)
			{
				m_ArmorSound.PlayWithoutAnyRestriction();
			}
		}
		
		else if (m_ItemType == GlobalVariables.MarketTabs.HorseArmor)
		{
			if (m_HorseArmorSound != null)
			{
				m_HorseArmorSound.PlayWithoutAnyRestriction();
			}
		}
		
		else if (m_ItemType == GlobalVariables.MarketTabs.Horse)
		{
			if (m_HorseSound != null)
			{
				m_HorseSound.PlayWithoutAnyRestriction();
			}
		}
	}
	
	/// <summary>
	/// There is a 3 types of equip buttons. So we need to find an equip button with its state and make them disabled.
	/// </summary>
	private void SetAllItemStates()
	{
		// Any item showing an equipped state goes back to showing equip, so that afterwards only
		// this item shows as equipped.
		for (int i = 0; i < m_AllItemsInContainer.Length; i++)
		{
			if (m_AllItemsInContainer[i].m_EquippedButton.activeSelf)
			{
				m_AllItemsInContainer[i].m_EquippedButton.SetActive(false);
				m_AllItemsInContainer[i].m_EquipButton.SetActive(true);
			}
				
			else if (m_AllItemsInContainer[i].m_EquippedButton3.activeSelf)
			{
				m_AllItemsInContainer[i].m_EquippedButton3.SetActive(false);
				m_AllItemsInContainer[i].m_EquipButton.SetActive(true);
			}
		}
		
		m_EquipButton.SetActive(false);
		
		m_EquippedButton3.SetActive(false);
		m_EquippedButton.SetActive(true);
	}
	
	/// <summary>
	/// To request an in game purpose arrow set and state changing for buttons to solve the arrow problem.
	/// There is no similar or different arrow ids so we need to set every arrow and make their equip state false.
	/// </summary>
	private void EquipArrow()
	{
		if (m_ItemType == GlobalVariables.MarketTabs.Arrow && m_ArrowSound != null)
		{
			m_ArrowSound.PlayWithoutAnyRestriction();
		}
		
		// Arrows use two button pairs: index 0 uses the first pair and other indices use the
		// second pair. Both pairs are cleared here so that only one arrow stays equipped.
		for (int i = 0; i < m_AllItemsInContainer.Length; i++)
		{
			if (m_AllItemsInContainer[i].m_EquippedButton2.activeSelf)
			{
				m_AllItemsInContainer[i].m_EquippedButton2.SetActive(false);
				m_AllItemsInContainer[i].m_EquipButton2.SetActive(true);
			}
			
			else if (m_AllItemsInContainer[i].m_EquippedButton.activeSelf)
			{
				m_AllItemsInContainer[i].m_EquippedButton.SetActive(false);
				m_AllItemsInContainer[i].m_EquipButton.SetActive(true);
			}
		}
		
		if (m_ItemIndex == 0)
		{
			m_EquipButton.SetActive(false);
			m_EquippedButton.SetActive(true);
		}
		
		else
		{
			m_EquipButton2.SetActive(false);
			m_EquippedButton2.SetActive(true);
		}
	}
}
