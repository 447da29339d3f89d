/*
 * Drives the character screen: a camera zoom on open and close, a pooled row of three tabs, and
 * the content each tab shows. OnEnable resets the zoom, and Update lerps the camera field of view
 * from 179 down to 29 over the tweener's duration while refreshing the stat labels and re-laying
 * out both grids. StartTabWaiting builds the tabs after a short delay and selects Skills. Tab
 * clicks come back through TabClicked, and the Spells tab fills the item grid from pooled
 * SpellItem objects. Exit returns pooled objects, starts the reverse zoom and saves.
 * OnAnimationEnd then reopens the main UI and performs whichever follow-up an Open method
 * requested.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CharacterUI : MonoBehaviour
{
    public GameObject m_ScreenFade;

	public Camera m_MainCamera;

	/// <summary>
	/// The field of view moves between these two bounds in degrees: opening goes from 179 to 29,
	/// and closing goes from 29 back to 179.
	/// </summary>
	private float m_MainCameraMaxFOV = 179f;
	private float m_MainCameraMinFOV = 29f;

    /// <summary>
    /// Only one of these flags is acted on per frame, and the increase flag is checked first, so a
    /// closing zoom waits until an opening zoom has finished.
    /// </summary>
    private bool m_MainCameraFOVIncrease;
    private bool m_MainCameraFOVDecrease;

    private float m_CameraElapsedTime;

    public UITweener m_Tweener;
    private float m_FOVFactor;

	public GameObject m_MainUIGO;
	public GameObject m_CharacterUIGO;
    public GameObject m_InAppPopUpUIGO;

	public GameObject m_TabGrid;
    public GameObject m_TabPrefab;

    private Transform m_CurrentTabTransform;
    private string[] m_TabsImageName = new string[] { "TabButton_Char", "TabButton_Spells", "TabButtonStats" };

    private CharacterTab m_CharacterTab;
    private CharacterTab[] m_ShowedTabs;

    public UILabel m_StrengthIndicator;
    public UILabel m_HealtIndicator;
    public UILabel m_MagicIndicator;
    public UILabel m_GemIndicator;

    private string[] m_SpellImages;

    public GameObject m_ItemScrollView;
    public GameObject m_TabScrollView;
	public Transform m_ScrollViewRoot;
    public GameObject m_ItemGrid;
    public GameObject m_SpellPrefab;

    private SpellItem m_SpellItem;
	private SpellItem[] m_ShowedItems;

    private Transform m_CurrentSpellItemTransform;

    public GameObject m_SkillsItem;
    public GameObject m_StatisticsItem;

    public SoundFx m_CharacterCloseSound;
    public SoundFx m_ItemsLineupSound;

    private bool _MarketUIOpening;
    private bool _StartGameUIOpening;
    private bool _MissionModeOpening;
	#region Mono Behaviour's

	void OnEnable()
	{
        // Scaling deltaTime by the inverse of the tween duration makes m_CameraElapsedTime reach 1
        // after exactly that duration. For a 0.5 second tween the factor is 2, and 0.25 seconds in
        // the view is Lerp(179, 29, 0.5) = 104.
        m_FOVFactor = 1f / m_Tweener.duration;

        m_MainCameraFOVIncrease = true;
        m_MainCameraFOVDecrease = false;

		m_CameraElapsedTime = 0f;

		// Starting at the wide bound matches the first value the opening zoom lerps from, so the
		// first frame does not jump.
		m_MainCamera.fieldOfView = m_MainCameraMaxFOV;
	}

    void Start()
    {
        m_SpellImages = new string[] { "Spells_Shield", "Spells_Heal", "Spells_Fireball", "Spells_Freeze", "Spells_Lightning" };
    }

	void Update()
	{
        // The cell width follows the first tab's sprite width plus 10 pixels of spacing. It is
        // recomputed every frame so the row follows any change in tab size, and the spell grid
        // below does the same with 4 pixels.
        if (m_TabGrid.GetComponentsInChildren< CharacterTab>().Length != 0)
        {
            m_TabGrid.GetComponent<UIGrid>().cellWidth = m_TabGrid.GetComponentsInChildren<CharacterTab>()[0].m_TabSprite.width + 10;
            m_TabGrid.GetComponent<UIGrid>().Reposition();
        }

        if (m_ItemGrid.GetComponentsInChildren<SpellItem>().Length != 0)
        {
            m_ItemGrid.GetComponent<UIGrid>().cellWidth = m_ItemGrid.GetComponentsInChildren<SpellItem>()[0].m_ItemSprite.width + 4;
            m_ItemGrid.GetComponent<UIGrid>().Reposition();
        }

        // The labels are rewritten each frame from the shared player data, so changes made
        // elsewhere, such as a gem reward, appear without any notification.
        m_GemIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems.ToString();
        m_HealtIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Health.ToString();
        m_StrengthIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Strength.ToString();
        m_MagicIndicator.text = GlobalVariables.m_AllData.m_PlayerData.m_Magic.ToString();
        
        if (m_MainCameraFOVIncrease)
        {
            m_CameraElapsedTime += Time.deltaTime * m_FOVFactor;
            m_MainCamera.fieldOfView = Mathf.Lerp(m_MainCameraMaxFOV, m_MainCameraMinFOV, m_CameraElapsedTime);

            // Once the interpolant passes 1, Lerp has already clamped the view to the end bound.
            // Resetting the timer lets the next zoom start from zero.
            if( m_CameraElapsedTime >= 1f)
            {
                m_MainCameraFOVIncrease = false;
                m_CameraElapsedTime = 0f;
            }
        }
        else if( m_MainCameraFOVDecrease)
        {
            m_CameraElapsedTime += Time.deltaTime * m_FOVFactor;
            m_MainCamera.fieldOfView = Mathf.Lerp(m_MainCameraMinFOV, m_MainCameraMaxFOV, m_CameraElapsedTime);

            if( m_CameraElapsedTime >= 1f)
            {
                m_MainCameraFOVDecrease = false;
                m_CameraElapsedTime = 0f;
            }
        }
	}
	#endregion
	
	#region Methods
    /// <summary>
    /// Hides every content panel. Each tab branch below calls this first and then re-enables only
    /// its own panels.
    /// </summary>
    private void SetAllItemState(bool state)
    {
        m_ItemScrollView.SetActive(state);
        m_ItemGrid.SetActive(state);
        m_SkillsItem.SetActive(state);
        m_StatisticsItem.SetActive(state);
    }

    public void StartTabWaiting()
    {
        // Tabs are built 0.2 seconds after this call; outside callers must go through this method
        // because CreateTabs is private.
        StartCoroutine(CreateTabsAfter( 0.2f));
    }
    
    private IEnumerator CreateTabsAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    
        CreateTabs();
    }

    private void CreateTabs()
    {
        m_TabScrollView.GetComponent<UIScrollView>().ResetPosition();

        // Tabs left from a previous opening go back to the pool before new ones are taken from it.
        ClearTabGrid();

        // The loop index doubles as the tab enum value, so the order of m_TabsImageName must match
        // GlobalVariables.CharacterTabs. For example, index 0 gets the first sprite name and enum
        // value 0.
        for( int i=0; i<m_TabsImageName.Length; i++)
        {
			m_CurrentTabTransform = ObjectPool.GetIdleCharacterTab();
			
			m_CurrentTabTransform.parent = m_TabGrid.transform;
			m_CurrentTabTransform.localPosition = Vector3.zero;

			m_CharacterTab = m_CurrentTabTransform.GetComponent<CharacterTab>();

			m_CharacterTab.m_CharacterUI = this;
            m_CharacterTab.m_TabType = (GlobalVariables.CharacterTabs)i;
            m_CharacterTab.m_TabImageSprite.spriteName = m_TabsImageName[i];
            m_CharacterTab.m_Stretch.container = m_TabGrid;

			// Deactivating and then reactivating runs the object's OnDisable and OnEnable again,
			// so a reused pooled object starts over with the values just assigned.
			m_CharacterTab.gameObject.SetActive( false);
			m_CharacterTab.gameObject.SetActive( true);
        }
        
        m_ShowedTabs = m_TabGrid.GetComponentsInChildren<CharacterTab>();

        // Skills is shown by default each time the tabs are built; this call changes no tab button
        // colors.
        TabClicked(GlobalVariables.CharacterTabs.Skills);
    }

    public void TabClicked(GlobalVariables.CharacterTabs type)
    {
        // A type other than these three values changes nothing.
        if (type == GlobalVariables.CharacterTabs.Spells)
        {
            SetAllItemState(false);

            m_ItemScrollView.SetActive(true);
            m_ItemGrid.SetActive(true);

            ClearItemGrid();

            // Spell items appear 0.1 seconds after the old ones are returned to the pool, and
            // CreateSpells plays the lineup sound at that moment.
            StartCoroutine(CreateSpellsAfter(0.1f));
        }
        else if( type == GlobalVariables.CharacterTabs.Skills)
        {
            SetAllItemState( false);

            m_SkillsItem.SetActive( true);
        }
        else if( type == GlobalVariables.CharacterTabs.Statistics)
        {
            SetAllItemState( false);
            m_StatisticsItem.SetActive( true);
        }
    }

    private void ClearTabGrid()
    {
        // Only active tabs are found, since the include-inactive flag is not passed. Unlike spell
        // items, tabs stay parented to the grid here.
        m_ShowedTabs = m_TabGrid.GetComponentsInChildren<CharacterTab>();

        if (m_ShowedTabs != null && m_ShowedTabs.Length > 0)
        {
            for (int i = 0; i < m_ShowedTabs.Length; i++)
            {
				ObjectPool.AddIdleCharacterTab( m_ShowedTabs[i]);
            }
        }
    }

    private void ClearItemGrid()
    {
        // Passing true also collects inactive spell items. Each one is detached from the grid
        // before it goes back to the pool, so later searches of the grid no longer find it.
        m_ShowedItems = m_ItemGrid.GetComponentsInChildren<SpellItem>(true);

        if (m_ShowedItems != null && m_ShowedItems.Length > 0)
        {
            for (int i = 0; i < m_ShowedItems.Length; i++)
            {
				m_ShowedItems[i].transform.parent = null;

				ObjectPool.AddIdleSpellItem( m_ShowedItems[i]);
            }
        }
    }

    private IEnumerator CreateSpellsAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        CreateSpells();
    }

    private void CreateSpells()
    {
        if (m_ItemsLineupSound != null)
        {
            m_ItemsLineupSound.PlayWithoutAnyRestriction();
        }

        m_ItemScrollView.GetComponent<UIScrollView>().ResetPosition();

        // Each spell item receives the whole spell array plus its own index rather than a single
        // entry. The i-th spell takes the i-th name from m_SpellImages for both its current and
        // default image.
        SpellData[] _myCurrentSpells = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells;

        for (int i = 0; i < _myCurrentSpells.Length; i++)
        {
            m_CurrentSpellItemTransform = ObjectPool.GetIdleSpellItem();
            m_CurrentSpellItemTransform.parent = m_ItemGrid.transform;
            m_CurrentSpellItemTransform.localPosition = Vector3.zero;

            m_SpellItem = m_CurrentSpellItemTransform.GetComponent<SpellItem>();

            m_SpellItem.m_Strech.container = m_ItemGrid;
            m_SpellItem.m_SpellSet = _myCurrentSpells;
            m_SpellItem.m_SpellIndex = i;
            m_SpellItem.m_CharacterUI = this;
            m_SpellItem.m_SpellImage.spriteName = m_SpellImages[i];
            m_SpellItem.m_DefaultSpellImage = m_SpellImages[i];
            m_SpellItem.m_InAppPopUp = m_InAppPopUpUIGO;
            m_SpellItem.PrepareUI();

            m_SpellItem.gameObject.SetActive(false);
            m_SpellItem.gameObject.SetActive(true);
        }
    }

    public void Exit()
    {
        if (m_CharacterCloseSound != null)
        {
            m_CharacterCloseSound.Play();
        }

        // Closing snaps the view to the narrow bound and sets the closing flag, so Update widens
        // it back to 179 over the tween duration.
        m_MainCamera.fieldOfView = m_MainCameraMinFOV;
        m_MainCameraFOVDecrease = true;

        ClearItemGrid();
        ClearTabGrid();

        // Player data is saved on every exit, after the pooled objects are released.
        DataManager.Save();
    }

    /// <summary>
    /// Reactivates the main UI, runs at most one pending request (checked in the order market,
    /// start game, mission mode), and finally hides the character screen. Any request flag not
    /// chosen stays set for a later call.
    /// </summary>
    public void OnAnimationEnd()
    {
        m_MainUIGO.SetActive( true);

        if (_MarketUIOpening)
        {
            _MarketUIOpening = false;
            m_MainUIGO.GetComponent<MainWindow>().ShowMarketUI();
        }
        else if (_StartGameUIOpening)
        {
            _StartGameUIOpening = false;
            m_MainUIGO.GetComponent<MainWindow>().StartGame();
        }
        else if (_MissionModeOpening)
        {
            // For mission mode, the fade object is shown, the next scene type is written to shared
            // state, and the transition scene is loaded asynchronously.
            m_ScreenFade.SetActive(true);

            _MissionModeOpening = false;
            GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.Missions;
            Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
        }

        m_CharacterUIGO.SetActive(false);
    }

    /// <summary>
    /// These methods only record a request; nothing happens until OnAnimationEnd runs.
    /// </summary>
    public void OpenMarketUI()
    {
        _MarketUIOpening = true;
    }

    public void OpenStartGameUI()
    {
        _StartGameUIOpening = true;
    }

    public void OpenMissionMode()
    {
        _MissionModeOpening = true;
    }
    #endregion
}
