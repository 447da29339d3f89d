/*
 * Runs a market screen that zooms the main camera in when it opens and out when it closes, and
 * fills two pooled grids, category tabs and the items of one category. StartTabWaiting is the
 * entry point. After 0.2 s it rebuilds the tabs, and after a further 0.1 s it builds the sword
 * items. Each tab and item receives a reference back to this component. Update keeps both grids
 * laid out, refreshes the stat labels and steps the field-of-view animation. Exit starts the
 * zoom-out. OnAnimationEnd then returns to the main UI and performs whichever Open request was
 * flagged.
 */
using UnityEngine;
using System.Collections;

public class MarketUI : MonoBehaviour {

	public GameObject m_ScreenFade;
	public Camera m_MainCamera;
	/// <summary>
	/// These are the two ends of the camera zoom. OnEnable snaps to the wide 179 and Update eases
	/// down to 29. Exit snaps to 29 and Update eases back out to 179.
	/// </summary>
	private float m_MainCameraMaxFOV = 179f;
	private float m_MainCameraMinFOV = 29f;

	/// <summary>
	/// At most one of these flags drives Update's zoom. The increase flag is checked first, so if
	/// both are set, the zoom-in finishes before the zoom-out begins.
	/// </summary>
	private bool m_MainCameraFOVIncrease;
	private bool m_MainCameraFOVDecrease;

    /// <summary>
    /// Holds the progress of the current zoom, from 0 to 1. It is reset to 0 when a zoom finishes
    /// and on enable.
    /// </summary>
    private float m_CameraElapsedTime;

    public UITweener m_Tweener;
    /// <summary>
    /// Reciprocal of the tweener's duration, so that adding deltaTime times this factor reaches 1
    /// after exactly that duration. A 0.5 s duration gives a factor of 2.
    /// </summary>
    private float m_FOVFactor;

    void OnEnable()
    {
        m_FOVFactor = 1f / m_Tweener.duration;
        m_MainCameraFOVIncrease = true;
        m_MainCameraFOVDecrease = false;
        m_CameraElapsedTime = 0;
        // Starts wide so that the first Update frame begins the zoom from a known value.
        m_MainCamera.fieldOfView = m_MainCameraMaxFOV;
    }

	public GameObject m_MainUIGO;
	public GameObject m_MarketUIGO;

	public GameObject m_InAppPopUpUIGO;

	public GameObject m_TabGrid;
	public GameObject m_TabPrefab;
	/// <summary>
	/// Scratch references reused on every loop pass in CreateTabs. Afterwards they hold the last
	/// tab built.
	/// </summary>
	private Transform m_CurrentTabTransform;
	private MarketTab m_MarketTab;
	private MarketTab[] m_ShowedTabs;
	private string[] m_SwordImages;
	private string[] m_AxeImages;
	private string[] m_BowImages;
	private string[] m_ArrowImages;
	private string[] m_ArmorImages;
	private string[] m_HorseArmorImages;
	private string[] m_HorseImages;
	/// <summary>
	/// Points at one of the per-category arrays, chosen by GetCurrentItemVariables. CreateItems
	/// reads entry i for item i, so this array needs at least as many entries as the item set.
	/// </summary>
	public string[] m_CurrentItemImages;
	/// <summary>
	/// Tab i gets sprite name i and the MarketTabs value i, so this order has to match the enum's
	/// numeric order.
	/// </summary>
	private string[] m_TabsImageName = new string[]{"TabButton_Swords","TabButton_Axes","TabButton_Bows","TabButton_Arrows", "TabButton_Armors",
		"TabButton_Horses","TabButton_HorseArmors"};

	/// <summary>
	/// Fills the per-category sprite name arrays. Entry i is the icon for item i of that category's
	/// item set.
	/// </summary>
	void Start()
	{
		m_SwordImages = new string[]{"Item_Sword_Steel","Item_Sword_Heal","Item_Sword_Vampire","Item_Sword_Lightning","Item_Sword_Lich"};
		m_AxeImages = new string[]{"Item_Axe_Steel","Item_Axe_Shield","Item_Axe_Fire","Item_Axe_Freeze","Item_Axe_Vampire"};
		m_BowImages = new string[]{"Item_Bow_Long","Item_Bow_Lich","Item_Bow_Vampire"};
		m_ArrowImages = new string[]{"Item_Arrow_Broadhead","Item_Arrow_Explosive"};
		m_ArmorImages = new string[]{"Item_Armor_Fur","Item_Armor_NoArmor","Item_Armor_Leather",
			"Item_Armor_Padded","Item_Armor_Chain","Item_Armor_Plate","Item_Armor_FullPlate"};
		m_HorseArmorImages = new string[]{"Item_HorseArmor_NoArmor","Item_HorseArmor_Leather",
			"Item_HorseArmor_Chain","Item_HorseArmor_Plate","Item_HorseArmor_FullPlate"};
		m_HorseImages = new string[]{"Item_Horses_Saddle","Item_Horses_Hunter","Item_Horses_Charger",
			"Item_Horses_War","Item_Horses_HeavyWar"};
	}

	void Update()
	{
		// Every frame, the cell width is set from the first child's sprite width plus padding (10
		// for tabs, 4 for items) and the grid is repositioned. An empty grid is left untouched.
		if(m_TabGrid.GetComponentsInChildren<MarketTab>().Length != 0)
		{
			m_TabGrid.GetComponent<UIGrid>().cellWidth = m_TabGrid.GetComponentsInChildren<MarketTab>()[0].m_TabSprite.width + 10;
			m_TabGrid.GetComponent<UIGrid>().Reposition();
		}

		if(m_ItemGrid.GetComponentsInChildren<MarketItem>().Length != 0)
		{
			m_ItemGrid.GetComponent<UIGrid>().cellWidth = m_ItemGrid.GetComponentsInChildren<MarketItem>()[0].m_ItemSprite.width + 4;
			m_ItemGrid.GetComponent<UIGrid>().Reposition();
		}

		// The stat labels are rewritten every frame from global player data, so changes to coins
		// or stats show without an explicit refresh.
		m_CoinIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins.ToString();
		m_HealtIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Health.ToString();
		m_StrengthIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Strength.ToString();
		m_MagicIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Magic.ToString();

		if(m_MainCameraFOVIncrease)
		{
            // Example: a 0.5 s duration gives a factor of 2. After 0.25 s the progress is 0.5 and
            // the view is Lerp(179, 29, 0.5) = 104. Mathf.Lerp clamps progress to 1, so an
            // overshoot on the last frame still lands exactly on 29.
            m_CameraElapsedTime += Time.deltaTime * m_FOVFactor;

            m_MainCamera.fieldOfView = Mathf.Lerp(m_MainCameraMaxFOV, m_MainCameraMinFOV, m_CameraElapsedTime);

            if (m_CameraElapsedTime >= 1f)
            {
                m_MainCameraFOVIncrease = false;
                m_CameraElapsedTime = 0f;
            }		
		}
		else if(m_MainCameraFOVDecrease)
		{
            m_CameraElapsedTime += Time.deltaTime * m_FOVFactor;

            // Mirrors the zoom-in, easing from 29 back to 179 over the same duration after Exit.
            m_MainCamera.fieldOfView = Mathf.Lerp(m_MainCameraMinFOV, m_MainCameraMaxFOV, m_CameraElapsedTime);

            if (m_CameraElapsedTime >= 1f)
            {
                m_MainCameraFOVDecrease = false;
                m_CameraElapsedTime = 0f;
            }
		}
    }

    public void StartTabWaiting()
    {
        // The delay runs through a coroutine, so this GameObject must be active for the tabs to be
        // created.
        StartCoroutine(CreateTabsAfter(0.2f));
    }

    IEnumerator CreateTabsAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // action after
        CreateTabs();
    }

	private void CreateTabs()
	{
		// The scroll position is reset before rebuilding, so the new tabs start from the view's
		// origin.
		m_TabScrollView.GetComponent<UIScrollView>().ResetPosition();

		// Tabs currently in the grid are handed back to the pool before new ones are taken from
		// it.
		ClearTabGrid();

		for(int i = 0; i < m_TabsImageName.Length; i++)
		{
			m_CurrentTabTransform = ObjectPool.GetIdleMarketTab();
			// Each pooled tab is reparented under the grid and zeroed. The grid's Reposition call
			// in Update then places it.
			m_CurrentTabTransform.parent = m_TabGrid.transform;
			m_CurrentTabTransform.localPosition = Vector3.zero;
			
			// Each tab gets this screen, its category and its icon. Its stretch container is the
			// grid, so it sizes against the grid.
			m_MarketTab = m_CurrentTabTransform.GetComponent<MarketTab>();
			m_MarketTab.m_MarketUI = this;
			m_MarketTab.m_TabType = (GlobalVariables.MarketTabs)(byte)i;
			m_MarketTab.m_TabImageSprite.spriteName = m_TabsImageName[i];
			m_MarketTab.m_Stretch.container = m_TabGrid;
			
			// Toggling the object off and on makes Unity rerun the pooled object's OnDisable and
			// OnEnable, so its enable-time setup sees the fields just assigned.
			m_MarketTab.gameObject.SetActive(false);
			m_MarketTab.gameObject.SetActive(true);
		}
		// Once the tabs exist, the sword category is shown by default after a further 0.1 s delay.
		StartItemWaiting(GlobalVariables.m_AllData.m_Equipments.m_Weapons.m_Swords, GlobalVariables.MarketTabs.Sword);
	}

	private void ClearTabGrid()
	{
		// GetComponentsInChildren without includeInactive returns only tabs on active objects, so
		// inactive children are not handed to the pool.
		m_ShowedTabs = m_TabGrid.GetComponentsInChildren<MarketTab>();
		if(m_ShowedTabs != null && m_ShowedTabs.Length > 0)
		{
			for(int i = 0; i < m_ShowedTabs.Length; i++)
			{
				ObjectPool.AddIdleMarketTab(m_ShowedTabs[i]);
			}
		}
	}

	#region ITEMVARIABLES
	public GameObject m_ItemGrid;
	public GameObject m_ItemPrefab;
	private Transform m_CurrentItemTransform;
	private MarketItem m_MarketItem;
	private MarketItem[] m_ShowedItems;

	private int m_CurrentItemMaxIndex;
	#endregion

	private ItemBase m_CurrentSelectedItemBase;

    public Transform m_TabScrollView;
    public Transform m_TabScrollViewRoot;
    public Transform m_ItemScrollView;
    public Transform m_ScrollViewRoot;

    public UILabel m_StrengthIndicator;
    public UILabel m_HealtIndicator;
    public UILabel m_MagicIndicator;
    public UILabel m_CoinIndicator;

    public SoundFx m_MarketCloseSound;
    public SoundFx m_ItemsLineupSound;

    public ItemSelection m_ItemSelection;

    public void StartItemWaiting(ItemBase[] itemSet, GlobalVariables.MarketTabs type)
    {
        StartCoroutine(CreateItemsAfter(0.1f, itemSet, type));
    }

    IEnumerator CreateItemsAfter(float seconds, ItemBase[] itemSet, GlobalVariables.MarketTabs type)
    {
        yield return new WaitForSeconds(seconds);

        // action after
        CreateItems(itemSet, type);
    }

	/// <summary>
	/// Builds one pooled MarketItem per entry of itemSet. GetCurrentItemVariables must run first
	/// because it sets the image array, purchase limit and selected item that every item copies.
	/// </summary>
	public void CreateItems(ItemBase[] itemSet, GlobalVariables.MarketTabs type)
	{
        // The lineup sound is optional and is skipped when it is not assigned.
        if(m_ItemsLineupSound != null)
        {
            m_ItemsLineupSound.PlayWithoutAnyRestriction();
        }
        m_ItemScrollView.GetComponent<UIScrollView>().ResetPosition();
		ClearItemGrid();

		GetCurrentItemVariables(type);

		for(int i = 0; i < itemSet.Length; i++)
		{
			m_CurrentItemTransform = ObjectPool.GetIdleMarketItem();
			m_CurrentItemTransform.parent = m_ItemGrid.transform;
			m_CurrentItemTransform.localPosition = Vector3.zero;

			m_MarketItem = m_CurrentItemTransform.GetComponent<MarketItem>();
			m_MarketItem.m_Strech.container = m_ItemGrid;
			m_MarketItem.m_ItemSet = itemSet;
			m_MarketItem.m_ItemIndex = i;
			m_MarketItem.m_MarketUI = this;
			m_MarketItem.m_ItemType = type;
			// Each item receives the category's highest purchased index and the current selection.
			// PrepareUI is called only after all fields are set, so it can use them.
			m_MarketItem.m_MaxPurchasedIndex = m_CurrentItemMaxIndex;
			m_MarketItem.m_CurrentSelectedItemBase = m_CurrentSelectedItemBase;
			m_MarketItem.m_InAppPopUpGO = m_InAppPopUpUIGO;
			m_MarketItem.m_MainCamera = m_MainCamera;
			m_MarketItem.m_ItemImage.spriteName = m_CurrentItemImages[i];
			m_MarketItem.PrepareUI();

			// This is the same off/on toggle used for tabs, applied after PrepareUI has run.
			m_MarketItem.gameObject.SetActive(false);
			m_MarketItem.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Chooses the image names, the highest purchased index and the selected item for a category
	/// from global data.
	/// </summary>
	private void GetCurrentItemVariables(GlobalVariables.MarketTabs type)
	{
		if(type == GlobalVariables.MarketTabs.Sword)
		{
			m_CurrentItemImages = m_SwordImages;
			m_CurrentItemMaxIndex = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex;
			m_CurrentSelectedItemBase = GlobalVariables.m_SelectedSwordData;
		}
		else if(type == GlobalVariables.MarketTabs.Axe)
		{
			m_CurrentItemImages = m_AxeImages;
			m_CurrentItemMaxIndex = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex;
			m_CurrentSelectedItemBase = GlobalVariables.m_SelectedAxeData;
		}
		else if(type == GlobalVariables.MarketTabs.Bow)
		{
			m_CurrentItemImages = m_BowImages;
			m_CurrentItemMaxIndex = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex;
			m_CurrentSelectedItemBase = GlobalVariables.m_SelectedBowData;
		}
		else if(type == GlobalVariables.MarketTabs.Armor)
		{
			m_CurrentItemImages = m_ArmorImages;
			m_CurrentItemMaxIndex = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex;
			m_CurrentSelectedItemBase = GlobalVariables.m_SelectedArmorData;
		}
		else if(type == GlobalVariables.MarketTabs.HorseArmor)
		{
			m_CurrentItemImages = m_HorseArmorImages;
			m_CurrentItemMaxIndex = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex;
			m_CurrentSelectedItemBase = GlobalVariables.m_SelectedHorseArmorData;
		}
		else if(type == GlobalVariables.MarketTabs.Horse)
		{
			m_CurrentItemImages = m_HorseImages;
			m_CurrentItemMaxIndex = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex;
			m_CurrentSelectedItemBase = GlobalVariables.m_SelectedHorseData;
		}
		else if(type == GlobalVariables.MarketTabs.Arrow)
		{
			m_CurrentItemImages = m_ArrowImages;
		}
	}

	/// <summary>
	/// Returns every active item in the item grid to the pool. Exit also calls this.
	/// </summary>
	public void ClearItemGrid()
	{
		m_ShowedItems = m_ItemGrid.GetComponentsInChildren<MarketItem>();
		if(m_ShowedItems != null && m_ShowedItems.Length > 0)
		{
			for(int i = 0; i < m_ShowedItems.Length; i++)
			{
				ObjectPool.AddIdleMarketItem(m_ShowedItems[i]);
			}
		}
	}

	/// <summary>
	/// Snaps to the narrow view and starts the zoom-out in Update. It then empties both grids into
	/// the pool and saves all data.
	/// </summary>
	public void Exit()
	{
        if(m_MarketCloseSound != null)
        {
            m_MarketCloseSound.Play();
        }

        m_MainCamera.fieldOfView = m_MainCameraMinFOV;
        m_MainCameraFOVDecrease = true;

		ClearItemGrid();
		ClearTabGrid();
		DataManager.Save();
	}

    /// <summary>
    /// Re-enables the main UI, then acts on the first Open flag that is set, checked in the order
    /// character, start game, mission mode. Only that flag is cleared. The market UI is deactivated
    /// last in every case.
    /// </summary>
    public void OnAnimationEnd()
    {
        m_MainUIGO.SetActive(true);
        
        if(_CharacterUIOpening)
        {
            m_MainUIGO.SetActive(true);
            _CharacterUIOpening = false;
            m_MainUIGO.GetComponent<MainWindow>().ShowCharacterUI();
        }
        else if(_StartGameUIOpening)
        {
            _StartGameUIOpening = false;
            m_MainUIGO.GetComponent<MainWindow>().StartGame();
        }
        else if(_MissionModeOpening)
        {
            // Mission mode shows the fade, records the next scene type and then loads the
            // transition scene asynchronously.
            m_ScreenFade.SetActive(true);
            _MissionModeOpening = false;
            GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.Missions;
            Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
        }
        m_MarketUIGO.SetActive(false);
    }

    /// <summary>
    /// The Open methods only set a flag. The action happens in OnAnimationEnd, so they must be
    /// called before it fires.
    /// </summary>
    private bool _CharacterUIOpening;
    public void OpenCharacterUI()
    {
        _CharacterUIOpening = true;
    }

    private bool _StartGameUIOpening;
    public void OpenStartGameUI()
    {
        _StartGameUIOpening = true;
    }

    private bool _MissionModeOpening;
    public void OpenMissionMode()
    {
        _MissionModeOpening = true;
    }
}
