/*
 * Shows a banner five seconds after Start without the AdBase checks, and keeps each banner for
 * _lifeTime seconds. When that time is up, Showing destroys the banner if GlobalVariables records
 * it as shown, and sets the state back to None.
 */
using UnityEngine;
using System.Collections;

public class MainMenuBannerAd : AdBase
{
    public float _lifeTime;
    private BannerState _BannerState;
    private float _TimeBeforeTheFirstAd = 5.0f;

    public void Start()
    {
        StartCoroutine("GetFirstAd");
    }

    public override void Update()
    {
        // Only a None state can start a new banner, so Update does not restart it while its
        // Showing timer is still running.
        if (_BannerState == BannerState.None && StateCheck() && ConditionCheck() && ChangeCheck())
        {
            _BannerState = BannerState.Showing;
            Execute();
        }
    }

    private void Execute()
    {
        StartCoroutine("Showing");
        Show();
    }

    private IEnumerator Showing()
    {
        yield return new WaitForSeconds(_lifeTime);

        if (GlobalVariables.m_BannerAdShowed)
        {
            HZBannerAd.destroy();
        }
        _BannerState = BannerState.None;
    }

    private IEnumerator GetFirstAd()
    {
        yield return new WaitForSeconds(_TimeBeforeTheFirstAd);

        _BannerState = BannerState.Showing;
        Execute();
    }

    private void OnDestroy()
    {
        StopCoroutine("GetFirstAd");
        StopCoroutine("Showing");
        HZBannerAd.destroy();
    }

    public enum BannerState : byte
    {
        None = 0,
        Showing = 1,
    }
}
