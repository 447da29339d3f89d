/*
 * Repeats a banner cycle until destroyed: show a banner after half a second, destroy it five
 * seconds later, then wait again. OnDestroy stops both coroutines and removes the banner.
 */
using UnityEngine;
using System.Collections;

public class TransitionBannerAd : AdBase
{
    private float _AdWaitingTime = 0.5f;
    private float _LifeTime = 5f;

    private void Start()
    {
        StartCoroutine("WaitForAdd");
    }

    private IEnumerator WaitForAdd()
    {
        yield return new WaitForSeconds(_AdWaitingTime);
        
        Show();
        StartCoroutine("Showing");        
    }

    private IEnumerator Showing()
    {
        yield return new WaitForSeconds(_LifeTime);
        HZBannerAd.destroy();

        StartCoroutine("WaitForAdd");
    }

    private void OnDestroy()
    {
        StopCoroutine("WaitForAdd");
        StopCoroutine("Showing");
        HZBannerAd.destroy();
    }
}
