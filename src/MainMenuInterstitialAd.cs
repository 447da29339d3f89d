/*
 * Shows an interstitial three seconds after a return from a game to the main menu, unless the
 * RemoveAds flag in PlayerPrefs is 1. Returning from a banner click only clears that flag. After
 * the wait, Execute skips the ad when MissionManager.m_FromGameToMision is set, and otherwise
 * shows it only if all three AdBase checks pass.
 */
using UnityEngine;
using System.Collections;

public class MainMenuInterstitialAd : AdBase
{
    private float _WaitTime = 3.0f;
    
	// Use this for initialization
	void Start () 
    {
        if (GlobalVariables.m_BannerClicked)
        {
            // Clearing the flag lets the next entry to the menu show the interstitial again.
            GlobalVariables.m_BannerClicked = false;
        }
        else if (GlobalVariables.m_PrevSceneType == GlobalVariables.SceneTypes.Game && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
        {
            if (PlayerPrefs.HasKey(GlobalVariables.InAppItemType.RemoveAds.ToString()) && PlayerPrefs.GetInt(GlobalVariables.InAppItemType.RemoveAds.ToString()) == 1)
            {
                return;
            }
            else
            {
                StartCoroutine("Execute");
            }
        }
	}
	
	private IEnumerator Execute()
    {
        yield return new WaitForSeconds(_WaitTime);
        
        if (!MissionManager.m_FromGameToMision)
        {
            if (StateCheck() && ConditionCheck() && ChangeCheck())
            {
                Show();
            }
        }
    }

    private void OnDestroy()
    {
        StopCoroutine("Execute");
    }
}
