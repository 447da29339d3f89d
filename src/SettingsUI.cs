/*
 * A settings panel that copies the tutorial, reverse-axis and road-assist flags from global data
 * into its toggles when shown, and writes each flag back when its toggle is clicked. It also
 * cycles the language and shows the language's name. Exit plays an optional sound and saves.
 */
using UnityEngine;
using System;

public class SettingsUI : MonoBehaviour 
{
	public GameObject m_MainUIGO;
	public GameObject m_SettingsUIGO;

	public UIToggle m_TutorialToggle;
	public UIToggle m_ReverseAxisToggle;
    public UIToggle m_RoadAssistToggle;

	public GameObject m_TutorialBackground;

	public UILabel m_SelectedLanguage;
	private int _LanguageIndex;

    public SoundFx m_SettingsCloseSound;

    void OnEnable()
	{
		m_TutorialToggle.value = GlobalVariables.m_AllData.m_Tutorial;
		m_ReverseAxisToggle.value = GlobalVariables.m_AllData.m_ReverseAxis;
        m_RoadAssistToggle.value = GlobalVariables.m_AllData.m_RoadAssist;
        SetLanguage();
	}

    public void OnTutorialClick()
	{
		GlobalVariables.m_AllData.m_Tutorial = m_TutorialToggle.value;
		// The tutorial background is shown only while the tutorial is off.
		if(GlobalVariables.m_AllData.m_Tutorial)
		{
			m_TutorialBackground.SetActive(false);
		}
		else
		{
			m_TutorialBackground.SetActive(true);
		}
	}

	public void OnReverseAxisClick()
	{
		GlobalVariables.m_AllData.m_ReverseAxis = m_ReverseAxisToggle.value;
	}

	public void OnRoadAssistClick()
	{
		GlobalVariables.m_AllData.m_RoadAssist = m_RoadAssistToggle.value;
    }

	public void OnAnimationEnd()
	{
		m_MainUIGO.SetActive(true);
		m_SettingsUIGO.SetActive(false);
	}

	public void ChangeLanguage()
	{
		// Nothing happens unless a language index is stored and it is not -1. The index advances
		// and wraps: with three languages, 2 becomes 3 % 3 = 0.
		if(PlayerPrefs.HasKey("SelectedLanguage") && PlayerPrefs.GetInt("SelectedLanguage") != -1)
		{
			_LanguageIndex = PlayerPrefs.GetInt("SelectedLanguage");
			_LanguageIndex++;
			_LanguageIndex = _LanguageIndex % Enum.GetNames(typeof(LocalizationManager.SupportedLanguages)).Length;
			LocalizationManager.GetLanguage((LocalizationManager.SupportedLanguages)_LanguageIndex);
			SetLanguage();
		}
    }

	private void SetLanguage()
	{
		// The label is read back from PlayerPrefs, so it shows whatever index is stored when this
		// runs.
		if(PlayerPrefs.HasKey("SelectedLanguage") && PlayerPrefs.GetInt("SelectedLanguage") != -1)
		{
			m_SelectedLanguage.text = LocalizationManager.
				SupportedLanguagesNames[(LocalizationManager.SupportedLanguages)PlayerPrefs.GetInt("SelectedLanguage")].ToString();
		}
	}

	public void Exit()
	{
        if (m_SettingsCloseSound != null)
        {
            m_SettingsCloseSound.Play();
        }
		DataManager.Save();
	}
}
