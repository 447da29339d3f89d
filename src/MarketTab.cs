using UnityEngine;

/// <summary>
/// All market tabs are using this same routine to create market items.
/// </summary>
public class MarketTab : MonoBehaviour {
		
	private Transform m_MyContainer;
	private UIButton[] m_AllTabs;
	
	/// <summary>
	/// To set items which are in the market same, we can change all other buttons colors and make the pressed color default.
	/// </summary>
	public Color m_DefaultColor, m_PressedColor;
	
	/// <summary>
	/// Start waiting to refresh all items with the m_MarketUI.StartItemWaiting(); calling.
	/// </summary>
	public MarketUI m_MarketUI;
	
	//We need the type of the tab to create correct set for itemset array.
	public GlobalVariables.MarketTabs m_TabType;
	
	//Item type sprite
	public UISprite m_TabSprite;
	
	//Static sprites like arrow, sword, bow...
	public UISprite m_TabImageSprite;
	
	/// <summary>
	/// Stretch to get childs as an array from container childs.
	/// </summary>
	public UIStretch m_Stretch;
	public UIButton m_Button;
	
	//Market tab creates a current array which is type of item base array. To create Market items from a set, we need it.
	private ItemBase[] m_CurrentItemSet;
	
	//When we click to a tab we need a click sound.
	public SoundFx m_TabClickSound;
	
	private void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start () {
		// The button's own colors are captured at start, so any values set in the inspector are
		// overwritten here.
		m_DefaultColor = m_Button.defaultColor;
		m_PressedColor = m_Button.pressed;
	}
	
	//If something changed like an order or an item type order must be changed recreating the items.
	public void CreateItems()
	{
		//Play a tab click sound.
		if (m_TabClickSound != null)
		{
			m_TabClickSound.Play();
		}
		
		// A tab type that matches none of these branches leaves the previous m_CurrentItemSet in
		// place.
		if (m_TabType == GlobalVariables.MarketTabs.Sword)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_Weapons.m_Swords;
		}
		
		else if (m_TabType == GlobalVariables.MarketTabs.Axe)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_Weapons.m_Axes;
		}
		
		else if (m_TabType == GlobalVariables.MarketTabs.Bow)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_Weapons.m_Bows;
		}
		
		else if (m_TabType == GlobalVariables.MarketTabs.Arrow)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_MiscItems.m_MiscItems;
		}
		
		else if (m_TabType == GlobalVariables.MarketTabs.Armor)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_Armors.m_Armors;
		}
		
		else if (m_TabType == GlobalVariables.MarketTabs.HorseArmor)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_HorseArmors.m_HorseArmors;
		}
		
		else if (m_TabType == GlobalVariables.MarketTabs.Horse)
		{
			m_CurrentItemSet = GlobalVariables.m_AllData.m_Equipments.m_Horses.m_Horses;
		}
		
		m_MyContainer = m_Stretch.container.transform;
		m_AllTabs = m_MyContainer.GetComponentsInChildren<UIButton>();
		
		// All sibling tabs are reset to the default color before this tab is highlighted. Hover is
		// set too, so the highlight does not change when the pointer moves over a tab.
		foreach (UIButton TheTab in m_AllTabs)
		{
			TheTab.defaultColor = m_DefaultColor;
			TheTab.hover = m_DefaultColor;
			
			TheTab.CustomUpdateColor();
		}
		
		m_Button.defaultColor = m_PressedColor;
		m_Button.hover = m_PressedColor;
		
		m_Button.CustomUpdateColor();
		
		// This is called after the highlight so the item refresh starts with the tab already
		// marked.
		m_MarketUI.StartItemWaiting(m_CurrentItemSet, m_TabType);
	}
}
