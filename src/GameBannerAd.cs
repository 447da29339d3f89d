/*
 * Shows a banner in timed cycles. After a 0.5 s delay it shows one, keeps it for 5 s and destroys
 * it, then Update starts the next cycle while the game state is listed in m_ActiveState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameBannerAd : AdBase
{
    #region Variables

    private bool _WaitingStarted;
    private float _AdWaitingTime = 0.5f;
    private float _LifeTime = 5;

    #endregion

    private void Start()
    {
        // The first cycle starts without a StateCheck. The flag stops Update from starting a
        // second cycle on top of it.
        _WaitingStarted = true;
        StartCoroutine("WaitForAdd");
    }

    public override void Update()
    {
        if (StateCheck())
        {
            if (!_WaitingStarted)
            {
                _WaitingStarted = true;
                StartCoroutine("WaitForAdd");
            }
        }
    }

    #region Coroutine Functions

    private IEnumerator WaitForAdd()
    {
        yield return new WaitForSeconds(_AdWaitingTime);

        // Calls Show without ConditionCheck or ChangeCheck, so the banner cooldown and chance
        // settings do not apply here.
        Show();

        StartCoroutine("Showing");
    }

    private IEnumerator Showing()
    {
        yield return new WaitForSeconds(_LifeTime);
        HZBannerAd.destroy();
        // Cleared only after the banner is destroyed, so the next cycle can start on the following
        // frame.
        _WaitingStarted = false;
    }

    #endregion
    
    private void OnDestroy()
    {
        StopCoroutine("WaitForAdd");
        StopCoroutine("Showing");
        _WaitingStarted = false;
        HZBannerAd.destroy();
    }
}
