/*
 * Holds the data and behaviour shared by store purchases; each subclass fills the fields in its
 * constructor. Buy adds m_PackageContains to coins or gems, or sets a PlayerPrefs flag for
 * non-consumables. GetInfo swaps in localized text when its key exists and puts the package count
 * in place of "#i". It also turns literal backslash-n pairs into line breaks.
 */
using System;
using UnityEngine;

public class InAppBase
{
	public GlobalVariables.InAppItemType m_InAppItemType;

	public GlobalVariables.InAppType m_InAppType;

	public LocalizationManager.LocalizationKeys m_LocalizationKey;

	public string m_Sku;

	public string m_Identifier;

	public string m_ItemName;

	public string m_ItemDescription;

	public int m_PackageContains;

	/// <summary>
	/// Matches the two-character backslash-n sequence, not a newline character.
	/// </summary>
	private string[] _separator = new string[1] { "\\n" };

	private string[] _splittedText;

	public virtual void Buy()
	{
		if (m_InAppType == GlobalVariables.InAppType.Gold)
		{
			GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += m_PackageContains;
		}
		else if (m_InAppType == GlobalVariables.InAppType.Gem)
		{
			GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems += m_PackageContains;
		}
		else if (m_InAppType == GlobalVariables.InAppType.NonConsumable)
		{
			// Stores 1 under the enum name, for example "CoinDoubler". Any other InAppType changes
			// nothing.
			PlayerPrefs.SetInt(m_InAppItemType.ToString(), 1);
		}
	}

	public virtual string GetInfo()
	{
		if (LocalizationManager.TextDataHasKey(m_LocalizationKey.ToString()))
		{
			m_ItemDescription = LocalizationManager.GetTextValue(m_LocalizationKey.ToString());
			m_ItemDescription = m_ItemDescription.Replace("#i", m_PackageContains.ToString());
			SplitText(m_ItemDescription);
		}
		// Without the key, whatever m_ItemDescription holds is returned, which at first is the
		// constructor's text.
		return m_ItemDescription;
	}

	private void SplitText(string text)
	{
		_splittedText = text.Split(_separator, StringSplitOptions.None);
		// A single piece means no marker was present, so the text stays as is. Otherwise the
		// pieces are rejoined with real newlines.
		if (_splittedText.Length > 1)
		{
			m_ItemDescription = string.Empty;
			for (int i = 0; i < _splittedText.Length; i++)
			{
				if (i == 0)
				{
					m_ItemDescription += _splittedText[i];
				}
				else
				{
					m_ItemDescription = m_ItemDescription + "\n" + _splittedText[i];
				}
			}
		}
	}
}
