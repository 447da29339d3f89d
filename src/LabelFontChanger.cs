/*
 * Keeps every UILabel under this object on a font that suits the current language. OnEnable caches
 * the labels, including inactive ones, and Update compares LocalizationManager.m_CurrentLanguage
 * with the last language applied; only on a change does it set the Russian or the default bitmap
 * font and clear any trueTypeFont. Labels using m_CorvusNumberFont are left as they are. The field
 * starts at the enum's zero value, so no font is applied until the language differs from it.
 * Labels created after OnEnable are not covered.
 */
using UnityEngine;

public class LabelFontChanger : MonoBehaviour 
{
    private LocalizationManager.SupportedLanguages _LabelCurrentLanguage;
    private UILabel[] _AllLabelsInScene;

    public UIFont m_DefaultFont;
    public UIFont m_RussionFont;
    public UIFont m_CorvusNumberFont;

    void OnEnable()
    {
        _AllLabelsInScene = gameObject.GetComponentsInChildren<UILabel>(true);
    }

    void Update()
    {
        if (_LabelCurrentLanguage != LocalizationManager.m_CurrentLanguage)
        {
            if (LocalizationManager.m_CurrentLanguage == LocalizationManager.SupportedLanguages.Russian)
            {
                SetRussianFont();
            }
            else
            {
                SetDefaultFont();
            }

            _LabelCurrentLanguage = LocalizationManager.m_CurrentLanguage;
        }
    }

    private void SetRussianFont()
    {
        for (int i = 0; i < _AllLabelsInScene.Length; i++)
        {
            if (_AllLabelsInScene[i].bitmapFont != m_CorvusNumberFont)
            {
                _AllLabelsInScene[i].bitmapFont = m_RussionFont;
                _AllLabelsInScene[i].trueTypeFont = null;
            }
        }
    }

    private void SetDefaultFont()
    {
        for (int i = 0; i < _AllLabelsInScene.Length; i++)
        {
            if (_AllLabelsInScene[i].bitmapFont != m_CorvusNumberFont)
            {
                _AllLabelsInScene[i].trueTypeFont = null;
                _AllLabelsInScene[i].bitmapFont = m_DefaultFont;
            }
        }
    }
}
