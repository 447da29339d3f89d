/*
 * Base component for ad placements. Each subclass sets an ad type, a percent chance, a cooldown
 * and the game states it may run in, then combines StateCheck, ConditionCheck and ChangeCheck to
 * decide when to call Show. ConditionCheck reads last-seen times that the ad listeners write into
 * GlobalVariables, so a cooldown is shared by every placement of the same ad type.
 */
using UnityEngine;

public class AdBase : MonoBehaviour
{
    #region AD Variables

    public AdType m_Type;
    public float m_ShowingChange;
    public float m_CooldownTime;
    public GlobalVariables.GameStates[] m_ActiveState;
    public bool m_IsBannerAtTop;

    #endregion

    /// <summary>
    /// Empty so that subclasses can override it; Unity calls it once per frame.
    /// </summary>
    public virtual void Update()
    {

    }

    #region Ad Check Functions

    /// <summary>
    /// Rolls a new number on every call, so calling it every frame retries the roll every frame.
    /// m_ShowingChange is a percentage: 30 passes when the roll is at most 30, about 30% of calls,
    /// and 100 always passes because the float range includes 100.
    /// </summary>
    public virtual bool ChangeCheck()
    {
        if (m_ShowingChange >= Random.Range(0f, 100f))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Passes only when the current global game state appears in m_ActiveState; an empty array
    /// never matches.
    /// </summary>
    public virtual bool StateCheck()
    {
        for (int i = 0; i < m_ActiveState.Length; i++)
        {
            if (m_ActiveState[i] == GlobalVariables.m_CurrentGameState)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Banner checks only the cooldown, while the other types also need the SDK to report a ready
    /// ad. A cooldown of 0 skips the timer. For example, with a cooldown of 60, a last view at 100
    /// s and the time now at 130 s, 30 &lt; 60 gives false. Any other type falls through to false.
    /// </summary>
    public virtual bool ConditionCheck()
    {
        if (m_Type == AdType.Banner)
        {
            if (m_CooldownTime == 0 || Time.realtimeSinceStartup - GlobalVariables.m_LastBannerAdSeenTime >= m_CooldownTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (m_Type == AdType.Incentivized)
        {
            if (HZIncentivizedAd.isAvailable())
            {
                if (m_CooldownTime == 0 || Time.realtimeSinceStartup - GlobalVariables.m_LastIncentivizedAdSeenTime >= m_CooldownTime)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else if (m_Type == AdType.Interstitial)
        {
            if (HZInterstitialAd.isAvailable())
            {
                if (m_CooldownTime == 0 || Time.realtimeSinceStartup - GlobalVariables.m_LastInterstitialAdSeenTime >= m_CooldownTime)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else if (m_Type == AdType.Video)
        {
            if (HZVideoAd.isAvailable())
            {
                if (m_CooldownTime == 0 || Time.realtimeSinceStartup - GlobalVariables.m_LastVideoAdSeenTime >= m_CooldownTime)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Banners take top or bottom from m_IsBannerAtTop. The other types check availability again
    /// and do nothing when no ad is ready.
    /// </summary>
    public virtual void Show()
    {
        if (m_Type == AdType.Banner)
        {
            if (m_IsBannerAtTop)
            {
                HZBannerAd.show(HZBannerAd.POSITION_TOP);
            }
            else
            {
                HZBannerAd.show(HZBannerAd.POSITION_BOTTOM);
            }
        }
        else if (m_Type == AdType.Incentivized)
        {
            if (HZIncentivizedAd.isAvailable())
            {
                HZIncentivizedAd.show();
            }
        }
        else if (m_Type == AdType.Interstitial)
        {
            if (HZInterstitialAd.isAvailable())
            {
                HZInterstitialAd.show();
            }
        }
        else if (m_Type == AdType.Video)
        {
            if (HZVideoAd.isAvailable())
            {
                HZVideoAd.show();
            }
        }
    }
}
