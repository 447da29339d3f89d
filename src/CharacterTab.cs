/*
 * Marks one tab button of the character screen as selected. When clicked, it plays an optional
 * sound, resets every button under its stretch container to the default color, paints its own
 * button with the pressed color, and reports its tab type to the owning CharacterUI.
 */
using UnityEngine;

public class CharacterTab : MonoBehaviour
{
	private Transform m_MyContainer;
	private UIButton[] m_AllTabs;

	public Color m_DefaultColor;
	public Color m_PressedColor;

	public CharacterUI m_CharacterUI;
	public GlobalVariables.CharacterTabs m_TabType;

	public UISprite m_TabSprite;
	public UISprite m_TabImageSprite;
	public UIStretch m_Stretch;
    public UIButton m_Button;

	private ItemBase[] m_CurrentItemSet;

    public SoundFx m_TabClickSound;

	void Awake()
	{
	}

	void Start()
	{
		// The colors are read from this tab's own button once at start and then applied to every
		// button in the container, so all tabs take this tab's palette.
		m_DefaultColor = m_Button.defaultColor;
		m_PressedColor = m_Button.pressed;
	}

	void ReturnAllTabsColorToDefault()
	{
		// The container is looked up again on each click because CharacterUI assigns it whenever a
		// pooled tab is reused.
		m_MyContainer = m_Stretch.container.transform;
		m_AllTabs = m_MyContainer.GetComponentsInChildren<UIButton>();

		foreach (UIButton tab in m_AllTabs)
		{
			tab.defaultColor = m_DefaultColor;
			tab.hover = m_DefaultColor;
			tab.CustomUpdateColor();
		}
	}

	void ReturnMyColorToPressedColor()
	{
        m_Button.defaultColor = m_PressedColor;
        m_Button.hover = m_PressedColor;
        m_Button.CustomUpdateColor();
    }

	public void OnTabClick()
	{
        if (m_TabClickSound != null)
        {
            m_TabClickSound.Play();
        }

		// Order matters: all buttons are reset first and this one is recolored last, so this
		// button ends up pressed even if it is among the buttons just reset.
		ReturnAllTabsColorToDefault();
		ReturnMyColorToPressedColor();

        m_CharacterUI.TabClicked(m_TabType);
	}
}
