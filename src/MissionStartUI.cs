/*
 * Fills the mission start panel each time it is enabled. It decides from the saved last-mission
 * index whether the mission may start and rebuilds the enemy and spell name arrays from localized
 * text. It then shows the random event, the mission texts, and either the story or the background.
 * StartGame shows a spinner and loads the transition scene asynchronously with Game recorded as
 * the next scene. OnAnimationEnd hides this panel and shows the main UI again.
 */
using UnityEngine;

public class MissionStartUI : MonoBehaviour
{

    public GameObject m_SpinerIndicatorGO;

    public GameObject m_MainUIGO;
    public GameObject m_MissionStartUI;
    public GameObject m_StoryGO;
    public GameObject m_Background;

    public UILabel m_MissionName;
    public UILabel m_MissionDescription;
    public UILabel m_RewardInfo;

    public GameObject m_StartButton;
    public GameObject m_ExitButton;
    public GameObject m_ExitButton2;

    public GameObject m_RandomEventContainer;
    public UISprite m_ItemIcon;
    public UILabel m_EventInfo;

    public SoundFx m_StartGameCloseSound;
    public SoundFx m_StartGameSound;

    /// <summary>
    /// All four arrays are indexed by GlobalVariables.m_BoostObjectIndex. Icon and name arrays must
    /// keep the same order: seven enemies, five spells.
    /// </summary>
    private string[] _EnemyIconNames = new string[]{
                                    "Event_Enemy_Infantry" ,
                                    "Event_Enemy_Archer",
                                    "Event_Enemy_Trapper",
                                    "Event_Enemy_Horseman" ,
                                    "Event_Enemy_HorseArcher",
                                    "Event_Enemy_Mage",
                                    "Event_Enemy_HorseWarrior"};

    /// <summary>
    /// These English values are replaced by localized ones in OnEnable.
    /// </summary>
    string[] _EnemyNames = new string[]{
                                    "Pikeman" ,
                                    "Spearman",
                                    "Trapper",
                                    "Lancer" ,
                                    "Mounted Spearman",
                                    "Mage",
                                    "Mounted Warrior"};



    string[] _PowerUpIconNames = new string[]{
                                        "Event_Spell_Shield" , 
                                        "Event_Spell_Heal" ,
                                        "Event_Spell_Fireball" ,
                                        "Event_Spell_Freeze" ,
                                        "Event_Spell_Lightning" };

    string[] _PowerUpNames = new string[]{
                                       "Magic Shield" ,
                                       "Heal" ,
                                       "Fireball" ,
                                       "Freeze Storm",
                                       "Lightning"};
    void OnEnable()
    {
        if (m_StartGameSound != null)
        {
            m_StartGameSound.Play();
        }

        // Starting is allowed with no save and the first mission selected, or when the selected
        // index is at most one past the saved one. For example, with 3 saved, indexes up to 4 can
        // start; 5 shows only the second exit button.
        if (!PlayerPrefs.HasKey(MissionManager.m_LastMissionKey) && MissionManager.m_SelectedMissionIndex == 0)
        {
            m_StartButton.SetActive(true);
            m_ExitButton.SetActive(true);
            m_ExitButton2.SetActive(false);

        }
        else if (PlayerPrefs.HasKey(MissionManager.m_LastMissionKey) && MissionManager.m_SelectedMissionIndex - 1 <= PlayerPrefs.GetInt(MissionManager.m_LastMissionKey))
        {
            m_StartButton.SetActive(true);
            m_ExitButton.SetActive(true);
            m_ExitButton2.SetActive(false);
        }
        else
        {
            m_StartButton.SetActive(false);
            m_ExitButton.SetActive(false);
            m_ExitButton2.SetActive(true);
        }

        // Rebuilt on every enable so the current language is used; the order must match
        // _EnemyIconNames.
        _EnemyNames = new string[]{
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Pikeman.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Spearman.ToString()) ,
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Trapper.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Lancer.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_MountedSpearman.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_Mage.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_EnemyNames_MountedWarrior.ToString())
        };

        _PowerUpNames = new string[]{
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_MagicShield_SpellName.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Heal_SpellName.ToString()) , 
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Fireball_SpellName.ToString()) ,
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Freeze_SpellName.ToString()) ,
										LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_Lightning_SpellName.ToString())};


        // Must follow the rebuild above, since it reads the localized names.
        ShowRandomEvents();
        ShowMissionProperties();
        ShowStory();
    }

    /// <summary>
    /// All three texts come from the mission at the selected index.
    /// </summary>
    void ShowMissionProperties()
    {
        m_MissionName.text = MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].Name;
        m_MissionDescription.text = MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].Description;
        m_RewardInfo.text = MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].GetRewardInfo();
    }

    void ShowRandomEvents()
    {
        // Hidden only when there is no random event and the boost is not an enemy boost, so an
        // enemy damage boost shows even with event type None.
        if (GlobalVariables.m_RandomEventType == GlobalVariables.RandomEventType.None && GlobalVariables.m_BoostableObjectType != GlobalVariables.BoostableObjectTypes.Enemy)
        {
            m_RandomEventContainer.SetActive(false);
        }
        else
        {
            string allEventInfo = string.Empty;

            if (GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectTypes.Enemy)
            {
                m_RandomEventContainer.SetActive(true);
                m_ItemIcon.spriteName = _EnemyIconNames[GlobalVariables.m_BoostObjectIndex];

                allEventInfo = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.StartGameUI_DamageIncrease.ToString());
                // The "#s" placeholder in the localized text is replaced by the boosted enemy's
                // name.
                allEventInfo = allEventInfo.Replace("#s", _EnemyNames[GlobalVariables.m_BoostObjectIndex]);

                m_EventInfo.text = allEventInfo;
            }
            else
            {
                m_RandomEventContainer.SetActive(true);

                // If the event type is neither Bonus nor Trap the text stays empty and the
                // Replace below has nothing to fill.
                if (GlobalVariables.m_RandomEventType == GlobalVariables.RandomEventType.Bonus)
                {
                    allEventInfo = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.StartGameUI_CountIncrease.ToString());
                }
                else if (GlobalVariables.m_RandomEventType == GlobalVariables.RandomEventType.Trap)
                {
                    allEventInfo = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.StartGameUI_CountDecrease.ToString());
                }

                // Enemy count boosts use the enemy arrays; any other boost type uses the spell
                // arrays, so the index must fit the five entries there.
                if (GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectTypes.EnemyCount)
                {
                    m_ItemIcon.spriteName = _EnemyIconNames[GlobalVariables.m_BoostObjectIndex];
                    allEventInfo = allEventInfo.Replace("#s", _EnemyNames[GlobalVariables.m_BoostObjectIndex]);
                }
                else
                {
                    m_ItemIcon.spriteName = _PowerUpIconNames[GlobalVariables.m_BoostObjectIndex];
                    allEventInfo = allEventInfo.Replace("#s", _PowerUpNames[GlobalVariables.m_BoostObjectIndex]);
                }

                m_EventInfo.text = allEventInfo;

            }


        }
    }

    void ShowStory()
    {
        // With the tutorial flag set, the story is shown in place of the background.
        if (GlobalVariables.m_AllData.m_Tutorial)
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

    public void StartGame()
    {
        m_SpinerIndicatorGO.SetActive(true);
        GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.Game;
        // Records Game as the next scene type before asynchronously loading the transition scene.
        Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
    }

    /// <summary>
    /// Plays the close sound if one is set, then swaps this panel for the main UI.
    /// </summary>
    public void OnAnimationEnd()
    {
        if (m_StartGameCloseSound != null)
        {
            m_StartGameCloseSound.PlayWithoutAnyRestriction();
        }

        m_MainUIGO.SetActive(true);
        m_MissionStartUI.SetActive(false);

    }




}
