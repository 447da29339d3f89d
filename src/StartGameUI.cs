/*
 * A pre-game screen that, each time it is enabled, rebuilds the localized enemy and power-up
 * names. It then fills the random-event banner, the active achievement slots and the story or
 * background panel. The sprite and name arrays are parallel and are indexed by the global boost
 * index. StartGame records the game scene as the next destination and loads the transition scene
 * asynchronously. OnAnimationEnd returns to the main UI.
 */
using UnityEngine;

public class StartGameUI : MonoBehaviour {

	public GameObject m_SpinerIndicatorGO;
	public GameObject m_MainUIGO;
	public GameObject m_StartGameUIGO;
    public GameObject m_StoryGO;
    public GameObject m_Background;
	public GameObject[] m_AchievementGO;
	public UILabel[] m_AchievementNames;
	public UILabel[] m_AchievementInfos;
	public GameObject[] m_AchievementProgressBarContainerGOS;
	public UISlider[] m_AchievementSliders;
	public AchievementManager m_AchievementManager;
	public GameObject m_RandomEventContainer;
	public UISprite m_ItemIcon;
    public UILabel m_EventInfo;

    public SoundFx m_StartGameCloseSound;


	/// <summary>
	/// Icon names and display names are paired by index: entry i of each enemy array describes the
	/// same enemy, and the same holds for power-ups.
	/// </summary>
	private string[] _EnemyIconNames = new string[]{"Event_Enemy_Infantry","Event_Enemy_Archer","Event_Enemy_Trapper",
      "Event_Enemy_Horseman","Event_Enemy_HorseArcher","Event_Enemy_Mage","Event_Enemy_HorseWarrior"};
	private string[] _PowerUpIconNames = new string[]{"Event_Spell_Shield","Event_Spell_Heal","Event_Spell_Fireball","Event_Spell_Freeze",
      "Event_Spell_Lightning"};
	/// <summary>
	/// These defaults are replaced in OnEnable by localized names in the same order.
	/// </summary>
	private string[] _EnemyNames = new string[] {"Pikeman","Spearman","Trapper","Lancer","Mounted Spearman","Mage","Mounted Warrior"};
	private string[] _PowerUpNames = new string[] {"Magic Shield","Heal","Fireball","Freeze Storm","Lightning"};


    void Start()
	{

	}

	void Update()
	{

	}

    void OnEnable()
	{
		// Rebuilt on every enable so the names follow the current language. The order must stay
		// aligned with _EnemyIconNames.
		_EnemyNames = new string[] {LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Pikeman.ToString())
          ,LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Spearman.ToString()),
          LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Trapper.ToString()),
          LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Lancer.ToString()),
          LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_MountedSpearman.ToString()),
          LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Mage.ToString()),
          LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_MountedWarrior.ToString())};

		_PowerUpNames = new string[] {LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_MagicShield_SpellName.ToString())
            ,LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Heal_SpellName.ToString()),
            LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Fireball_SpellName.ToString()),
            LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Freeze_SpellName.ToString()),
            LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Lightning_SpellName.ToString())};

		ShowRandomEvents();
		ShowActiveAchievements();
		ShowStory();
    }

	private void ShowStory()
	{
		// With the tutorial flag on, the story panel replaces the background. Otherwise the
		// background shows.
		if(GlobalVariables.m_AllData.m_Tutorial)
		{
			m_StoryGO.SetActive(true);
			m_Background.SetActive(false);
        }
		else
		{
			m_StoryGO.SetActive(false);
			m_Background.SetActive(true);
		}
	}

	private void ShowRandomEvents()
	{
		// The banner is hidden only when there is no random event and the boost type is not
		// EnemyDamage. An EnemyDamage boost shows the banner even without an event type.
		if(GlobalVariables.m_RandomEventType == GlobalVariables.RandomEventType.None && GlobalVariables.m_BoostableObjectType != GlobalVariables.BoostableObjectType.EnemyDamage)
		{
			m_RandomEventContainer.SetActive(false);
		}
		else
		{
			string Info = string.Empty;
			if(GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectType.EnemyDamage)
			{
				m_RandomEventContainer.SetActive(true);
				m_ItemIcon.spriteName = _EnemyIconNames[(int)GlobalVariables.m_BoostObjectIndex];
				Info = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.StartGameUI_DamageIncrease.ToString());
				// The "#s" in the localized text is replaced with the boosted object's name.
				Info = Info.Replace("#s",_EnemyNames[(int)GlobalVariables.m_BoostObjectIndex]);
				m_EventInfo.text = Info;
			}
			else
			{
				m_RandomEventContainer.SetActive(true);
				// Bonus and Trap choose the increase or decrease text. Any other event type leaves
				// Info empty, so the banner label ends up blank.
				if(GlobalVariables.m_RandomEventType == GlobalVariables.RandomEventType.Bonus)
				{
					Info = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.StartGameUI_CountIncrease.ToString());
				}
				else if(GlobalVariables.m_RandomEventType == GlobalVariables.RandomEventType.Trap)
				{
					Info = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.StartGameUI_CountDecrease.ToString());
				}
				// Enemy boosts use the enemy arrays. Every other boost type uses the power-up
				// arrays at the same index.
				if(GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectType.Enemy)
				{
					m_ItemIcon.spriteName = _EnemyIconNames[(int)GlobalVariables.m_BoostObjectIndex];
					Info = Info.Replace("#s",_EnemyNames[(int)GlobalVariables.m_BoostObjectIndex]);
				}
				else
				{
					m_ItemIcon.spriteName = _PowerUpIconNames[(int)GlobalVariables.m_BoostObjectIndex];
					Info = Info.Replace("#s",_PowerUpNames[(int)GlobalVariables.m_BoostObjectIndex]);
				}
				m_EventInfo.text = Info;
			}
		}
	}

	/// <summary>
	/// -1 marks an empty achievement slot. Each empty slot hides one UI slot from the end. Each
	/// filled slot is shown in a slot shifted left by the number of empties seen so far. Example
	/// with three slots and [4, -1, 7]: slot 0 shows achievement 4, slot 2 is hidden, and slot 1
	/// shows achievement 7.
	/// </summary>
	private void ShowActiveAchievements()
	{
		int activeAchivementCount = 0;
		for(int i = 0; i < GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements.Length; i++)
        {
			if(GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i] == -1)
			{
				activeAchivementCount++;
				m_AchievementGO[m_AchievementGO.Length - activeAchivementCount].SetActive(false);
            }
			else
			{
                AchievementBase achievement = GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i]];
				// SetStartValue runs before the UI reads m_StartValue.
				achievement.SetStartValue();
				InitializeAchievementItem(i-activeAchivementCount, achievement);
            }
        }
	}

	private void InitializeAchievementItem(int i, AchievementBase achievement)
	{
		m_AchievementNames[i].text = achievement.Name;
		m_AchievementInfos[i].text = achievement.Description;

		// The progress bar appears only when the start value is not 0. Its value is the first
		// check value divided by the first requisite value, computed after DetermineTheCheckValue.
		if(achievement.m_StartValue != 0)
		{
            m_AchievementProgressBarContainerGOS[i].SetActive(true);
            achievement.DetermineTheCheckValue();
            m_AchievementSliders[i].value = achievement.m_CheckValues[0] / achievement.m_RequisiteValues[0];
        }
		else
		{
			m_AchievementProgressBarContainerGOS[i].SetActive(false);
		}
    }

	public void StartGame()
	{
		// The spinner is shown and the next scene type is set before the asynchronous load of the
		// transition scene starts.
		m_SpinerIndicatorGO.SetActive(true);
		GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.Game;
		Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
	}

	public void OnAnimationEnd()
	{
		// Closing plays the optional sound and hides the story, so the next enable decides it
		// afresh. It then swaps back to the main UI.
		if(m_StartGameCloseSound != null)
		{
			m_StartGameCloseSound.PlayWithoutAnyRestriction();
		}
		m_StoryGO.SetActive(false);
        m_MainUIGO.SetActive(true);
        m_StartGameUIGO.SetActive(false);
    }
}
