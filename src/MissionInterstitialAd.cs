/*
 * Shows an interstitial 1.5 seconds after Start when MissionManager marks an ad as available. The
 * flag is cleared first, so each flag gives at most one try. A RemoveAds value of 1 in PlayerPrefs
 * skips the ad, and the AdBase checks still gate Show.
 */
using UnityEngine;
using System.Collections;

public class MissionInterstitialAd : AdBase
{
    private float _WaitTime = 1.5f;
	// Use this for initialization
	void Start () 
    {
        if (MissionManager.m_AdAvailable)
        {
            MissionManager.m_AdAvailable = false;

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

        if (StateCheck() && ConditionCheck() && ChangeCheck())
        {
            Show();
        }
    }

    private void OnDestroy()
    {
        StopCoroutine("Execute");
    }
}
