/*
 * Keeps the UILabel showing the localized text for m_Key by polling LocalizationManager.HtLanguage
 * every frame. It redraws the label when the current language changes and turns literal "\n"
 * sequences into line breaks.
 */
using UnityEngine;


public class LocalizedText:MonoBehaviour {

	public LocalizationManager.LocalizationKeys m_Key=LocalizationManager.LocalizationKeys.None;
	public UILabel m_Label;

	string _key;
	LocalizationManager.SupportedLanguages _LabelCurrentLanguage;

	string[] _splittedText;
	/// <summary>
	/// Matches a backslash followed by n as stored in the language files, not a real newline.
	/// </summary>
	string[] _separator=new string[]{"\\n"};

	bool _SettedOnes=false;

	void OnEnable()
	{
		_key=m_Key.ToString();
	}

	/// <summary>
	/// HtLanguage must already exist on the first frame. A key missing from the file leaves the
	/// label unchanged.
	/// </summary>
	void Update()
	{
		if(!_SettedOnes && LocalizationManager.HtLanguage.ContainsKey(_key))
		{
			m_Label.text=LocalizationManager.HtLanguage[_key].ToString();
			SplitText(m_Label.text);
			_LabelCurrentLanguage=LocalizationManager.m_CurrentLanguage;
			_SettedOnes=true;
		}
		if(_LabelCurrentLanguage!=LocalizationManager.m_CurrentLanguage && LocalizationManager.HtLanguage.ContainsKey(_key))
		{
			m_Label.text=LocalizationManager.HtLanguage[_key].ToString();
			SplitText(m_Label.text);
			_LabelCurrentLanguage=LocalizationManager.m_CurrentLanguage;
		}
	}

	void SplitText(string text)
	{
		_splittedText=text.Split(_separator,System.StringSplitOptions.None);
		if(_splittedText.Length>1)
		{
			m_Label.text=string.Empty;
			for(int i=0;i<_splittedText.Length;i++)
			{
				if(i==0)
				{
					m_Label.text=m_Label.text+_splittedText[i];
				}
				else
				{
					m_Label.text=m_Label.text+"\n"+_splittedText[i];
				}
			}
		}
	}
}
