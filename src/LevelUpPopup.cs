/*
 * Fills a level-up popup's two labels each time it is enabled, using localized templates with "#i"
 * replaced by the player's level and by the gem reward, or fixed English text when a template
 * comes back empty; it then clears the pending level-up count, and OnClose only hides the popup.
 */
using UnityEngine;

public class LevelUpPopup : MonoBehaviour {
			public UILabel m_LblInfo;
			public UILabel m_LblReward;
			void OnEnable(){
					m_LblInfo.text = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.InGameMenu_GameOver_LevelupPopup_Info.ToString());
					// An empty lookup result is treated as a missing translation and sends the
					// label to the English fallback.
					if(m_LblInfo.text != string.Empty){
							m_LblInfo.text = m_LblInfo.text.Replace("#i",GlobalVariables.m_AllData.m_PlayerData.m_Level.ToString());
					}else{
							m_LblInfo.text = "Reached Level " + GlobalVariables.m_AllData.m_PlayerData.m_Level;
					}		
					
					
					m_LblReward.text = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.InGameMenu_GameOver_LevelupPopup_Reward.ToString());
					if(m_LblReward.text != string.Empty){
							// This path shows the per-level gem bonus multiplied by m_LevelUpCount,
							// as the fallback path below does.
							m_LblReward.text = m_LblReward.text.Replace("#i",(GlobalVariables.m_AllData.m_PlayerData.m_BonusGemPerLevel * GlobalVariables.m_AllData.m_PlayerData.m_LevelUpCount).ToString());
					}else{
							m_LblReward.text = "Reward :   " + GlobalVariables.m_AllData.m_PlayerData.m_BonusGemPerLevel * GlobalVariables.m_AllData.m_PlayerData.m_LevelUpCount;
					}
					// This runs after both labels are built. A second enable with no new level-ups
					// therefore shows a reward of zero, because the bonus is multiplied by a count
					// of 0.
					GlobalVariables.m_AllData.m_PlayerData.m_LevelUpCount = 0;		
			}
			public void OnClose(){
					this.gameObject.SetActive(false);
			}
}
