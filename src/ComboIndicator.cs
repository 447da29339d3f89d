/*
 * Shows the current kill combo and how much of its time window remains. Each frame it prints the
 * combo count (or nothing when it is zero), pulses the label with a scale tween whenever the count
 * changes, and fills a progress bar from the time since the last kill.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class ComboIndicator : MonoBehaviour
{
    public UILabel m_ComboValue;
    private int _PrevValue;

    public TweenScale m_TWS;
    public ProgressBar m_ProgressBar;
    private float _ProgressValue;

    private void Update()
    {
        if( GameStatistics.KillAfterDamageTaken != 0)
        {
            m_ComboValue.text = GameStatistics.KillAfterDamageTaken.ToString();
        }
        else
        {
            m_ComboValue.text = string.Empty;
        }

        if (_PrevValue != GameStatistics.KillAfterDamageTaken )
        {
            OnValueChanged();
            _PrevValue = GameStatistics.KillAfterDamageTaken;
        }

        // InverseLerp with reversed bounds gives 1 right after a kill and 0 once the combo time
        // has passed. With a combo time of 4 and 1 second elapsed, it yields 0.75.
        _ProgressValue = Mathf.InverseLerp( GameStatistics.m_ComboTime, 0f, GameStatistics.m_TimeAfterLastKill);

        m_ProgressBar.SetProgress( _ProgressValue);
    }

    private void OnValueChanged()
    {
        m_TWS.style = UITweener.Style.PingPong;
        m_TWS.enabled = true;

        // The tween ping-pongs for 0.3 seconds, then Stop switches it to a single reverse play
        // back to its start.
        StartCoroutine("WaitForStop");
    }

    private IEnumerator WaitForStop()
    {
        yield return new WaitForSeconds(0.3f);

        Stop();
    }

    private void Stop()
    {
        m_TWS.enabled = false;
        m_TWS.style = UITweener.Style.Once;
        m_TWS.PlayReverse();
    }
}
