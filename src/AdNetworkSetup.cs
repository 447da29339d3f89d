/*
 * Starts the ad SDK once per app run, registers one display listener per ad type, and keeps reward
 * and video ads fetched. The listeners turn SDK events into GlobalVariables flags and timestamps.
 * Show and hide events mute and restore music, show records the last-seen times that AdBase
 * cooldowns use, and available or fetch_failed clear the fetch-in-progress flags that the polling
 * coroutines set. Ad components such as the coin doubler and the free resurrect read the
 * completion and hide flags that the reward listener raises. Banner clicks go to a MenuUI when one
 * is in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdNetworkSetup : MonoBehaviour
{
    #region Variables

    private MenuUI m_MenuUI;

    #endregion

    private void Start()
    {
        // The static flag limits SDK start and listener registration to the first instance, even
        // if this component is created again in later scenes. The polling coroutines still start
        // for every instance.
        if (!GlobalVariables.m_WasAdNetworksInitialized)
        {
            InitializeNetworks();
            GlobalVariables.m_WasAdNetworksInitialized = true;
        }

        StartCoroutine("CheckIncentivizedAdAvailability");
        StartCoroutine("CheckVideoAdAvailability");
    }

    private void Update()
    {

    }

    #region Coroutine Functions

    /// <summary>
    /// Polls every m_AdAvailabilityControlTime seconds. It waits, asks for a fetch only if none is
    /// pending and no ad is ready, then starts a new copy of itself, so the loop runs until
    /// OnDestroy stops it.
    /// </summary>
    private IEnumerator CheckIncentivizedAdAvailability()
    {
        yield return new WaitForSeconds(GlobalVariables.m_AdAvailabilityControlTime);

        if (!GlobalVariables.m_IsIncentivizesAdFetchStarted)
        {
            if (!HZIncentivizedAd.isAvailable())
            {
                // Set before fetch so that later polls skip fetching until the listener reports
                // available or fetch_failed.
                GlobalVariables.m_IsIncentivizesAdFetchStarted = true;
                HZIncentivizedAd.fetch();
            }
        }

        StartCoroutine("CheckIncentivizedAdAvailability");
    }

    /// <summary>
    /// Same polling loop as the reward ad, using the video fetch flag.
    /// </summary>
    private IEnumerator CheckVideoAdAvailability()
    {
        yield return new WaitForSeconds(GlobalVariables.m_AdAvailabilityControlTime);

        if (!GlobalVariables.m_IsVideoAdFetchStarted)
        {
            if (!HZVideoAd.isAvailable())
            {
                GlobalVariables.m_IsVideoAdFetchStarted = true;
                HZVideoAd.fetch();
            }
        }

        StartCoroutine("CheckVideoAdAvailability");
    }

    #endregion

    #region Network Functions

    /// <summary>
    /// The SDK is started before any listener is attached.
    /// </summary>
    private void InitializeNetworks()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        AddIncentivizedAdListener();
        AddInterstitialAdListener();
        AddVideoAdListener();
        AddBannerAdListener();
    }

    private void AddIncentivizedAdListener()
    {
        // Show saves the music volume and mutes it; hide and both result events restore it. Click,
        // failed and incentivized_result_complete all raise m_IncentivizedAdComplete, which reward
        // components turn into a reward. Hide raises m_IncentivizedAdHide, which ends their flow.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                GlobalVariables.m_AllData.m_PrevMusicValue = GlobalVariables.m_AllData.m_MusicVolume;
                GlobalVariables.m_AllData.m_MusicVolume = 0;
                GlobalVariables.m_LastIncentivizedAdSeenTime = Time.realtimeSinceStartup;
            }
            if (adState.Equals("hide"))
            {
                GlobalVariables.m_AllData.m_MusicVolume = GlobalVariables.m_AllData.m_PrevMusicValue;
                GlobalVariables.m_IncentivizedAdHide = true;
            }
            if (adState.Equals("click"))
            {
                GlobalVariables.m_IncentivizedAdComplete = true;
            }
            if (adState.Equals("failed"))
            {
                GlobalVariables.m_IncentivizedAdComplete = true;
            }
            if (adState.Equals("available"))
            {
                GlobalVariables.m_IsIncentivizesAdFetchStarted = false;
            }
            if (adState.Equals("fetch_failed"))
            {
                GlobalVariables.m_IsIncentivizesAdFetchStarted = false;
            }
            if (adState.Equals("incentivized_result_complete"))
            {
                GlobalVariables.m_AllData.m_MusicVolume = GlobalVariables.m_AllData.m_PrevMusicValue;
                GlobalVariables.m_IncentivizedAdComplete = true;
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                GlobalVariables.m_AllData.m_MusicVolume = GlobalVariables.m_AllData.m_PrevMusicValue;
            }
        };

        HZIncentivizedAd.setDisplayListener(listener);
    }

    private void AddInterstitialAdListener()
    {
        // Mutes music on show and restores it on hide or audio_finished; the other events change
        // nothing.
        HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                GlobalVariables.m_AllData.m_PrevMusicValue = GlobalVariables.m_AllData.m_MusicVolume;
                GlobalVariables.m_AllData.m_MusicVolume = 0;
                GlobalVariables.m_LastInterstitialAdSeenTime = Time.realtimeSinceStartup;
            }
            if (adState.Equals("hide"))
            {
                GlobalVariables.m_AllData.m_MusicVolume = GlobalVariables.m_AllData.m_PrevMusicValue;
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
                GlobalVariables.m_AllData.m_MusicVolume = GlobalVariables.m_AllData.m_PrevMusicValue;
            }
        };

        HZInterstitialAd.setDisplayListener(listener);
    }

    private void AddVideoAdListener()
    {
        // Records the last-seen time on show and clears the fetch flag when a fetch ends. Music is
        // not touched for video.
        HZVideoAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                GlobalVariables.m_LastVideoAdSeenTime = Time.realtimeSinceStartup;
            }
            if (adState.Equals("hide"))
            {
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
                GlobalVariables.m_IsVideoAdFetchStarted = false;
            }
            if (adState.Equals("fetch_failed"))
            {
                GlobalVariables.m_IsVideoAdFetchStarted = false;
            }
        };

        HZVideoAd.setDisplayListener(listener);
    }

    private void AddBannerAdListener()
    {
        // A loaded banner counts as seen, which starts the banner cooldown checked in
        // AdBase.ConditionCheck.
        HZBannerAd.AdDisplayListener bannerAdListenr = delegate (string adState, string adTag)
        {
            if (adState == "loaded")
            {
                GlobalVariables.m_LastBannerAdSeenTime = Time.realtimeSinceStartup;
                GlobalVariables.m_BannerAdShowed = true;
            }
            if (adState == "error")
            {
            }
            if (adState == "click")
            {
                // Looked up at click time, so it finds whichever MenuUI is in the current scene.
                m_MenuUI = FindObjectOfType<MenuUI>();

                if (m_MenuUI != null)
                {
                    BannerClicked();
                }
                else
                {
                    // With no MenuUI present, a click is recorded only during a transition into or
                    // out of a game scene.
                    if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Transition)
                    {
                        if (GlobalVariables.m_SceneType == GlobalVariables.SceneTypes.Game || GlobalVariables.m_PrevSceneType == GlobalVariables.SceneTypes.Game)
                        {
                            GlobalVariables.m_BannerClicked = true;
                        }
                    }
                }
            }
        };

        HZBannerAd.setDisplayListener(bannerAdListenr);
    }

    #endregion

    /// <summary>
    /// Saves and mutes both music and sound effects before telling the menu. The click handler must
    /// set m_MenuUI before this runs.
    /// </summary>
    private void BannerClicked()
    {
        GlobalVariables.m_BannerClicked = true;

        GlobalVariables.m_AllData.m_PrevMusicValue = GlobalVariables.m_AllData.m_MusicVolume;
        GlobalVariables.m_AllData.m_MusicVolume = 0;

        GlobalVariables.m_AllData.m_PrevSoundEffectVolume = GlobalVariables.m_AllData.m_SoundEffectVolume;
        GlobalVariables.m_AllData.m_SoundEffectVolume = 0;

        m_MenuUI.BannerClicked();
    }

    /// <summary>
    /// Stopping by name ends every copy of the self-restarting loops started by name on this
    /// component.
    /// </summary>
    private void OnDestroy()
    {
        StopCoroutine("CheckIncentivizedAdAvailability");
        StopCoroutine("CheckVideoAdAvailability");
    }
}
