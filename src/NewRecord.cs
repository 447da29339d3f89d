/*
 * Shows a banner for a new distance record and another for a new kill record during a run. Update
 * polls the two record flags in GameStatistics. The first time each flag is seen, it shows the
 * banner, starts a ping-pong scale tween, plays an optional sound and starts a timed chain: after
 * 0.3 seconds the tween reverses once, and 2 seconds later the banner is hidden.
 */
using UnityEngine;
using System.Collections;

public class NewRecord : MonoBehaviour
{
    public GameObject m_NewDistanceRecordGO;
    public TweenScale m_NewDistanceTWS;
    /// <summary>
    /// Set when the banner is triggered, so it is shown only once. Nothing in this class clears the
    /// flag.
    /// </summary>
    public bool m_WasNewDistanceOccured;

    public GameObject m_NewKillRecordGO;
    public TweenScale m_NewKillTWS;
    public bool m_WasNewKillOccured;

    public SoundFx m_NewDistanceRecordSound;
    public SoundFx m_NewKillRecordSound;

    /// <summary>
    /// These are the seconds of ping-pong before the tween plays back and the seconds the banner
    /// stays up afterwards, so a banner is visible for about 2.3 seconds in total.
    /// </summary>
    private float _AnimationLength = 0.3f;
    private float _VisibilityLength = 2f;

	private void Update()
    {
        if (!m_WasNewDistanceOccured && GameStatistics.m_NewMaxRun)
        {
            m_WasNewDistanceOccured = true;
            m_NewDistanceRecordGO.SetActive(true);

            m_NewDistanceTWS.style = UITweener.Style.PingPong;
            m_NewDistanceTWS.enabled = true;

            if (m_NewDistanceRecordSound != null)
            {
                m_NewDistanceRecordSound.Play();
            }
 
            StartCoroutine(WaitForStopDistanceRecord());
        }

        // The kill banner runs the same sequence independently, so both banners can be on screen
        // at once.
        if (!m_WasNewKillOccured && GameStatistics.m_NewMaxKill)
        {
            m_WasNewKillOccured = true;
            m_NewKillRecordGO.SetActive(true);

            m_NewKillTWS.style = UITweener.Style.PingPong;
            m_NewKillTWS.enabled = true;

            if (m_NewKillRecordSound != null)
            {
                m_NewKillRecordSound.Play();
            }

            StartCoroutine(WaitForStopKillRecord());
        }
	}

    private IEnumerator WaitForStopDistanceRecord()
    {
        yield return new WaitForSeconds(_AnimationLength);

        StopDistanceRecord();
    }

    private void StopDistanceRecord()
    {
        m_NewDistanceTWS.enabled = false;
        // Switching to Once before PlayReverse makes the tween return to its start a single time
        // instead of bouncing.
        m_NewDistanceTWS.style = UITweener.Style.Once;
        m_NewDistanceTWS.PlayReverse();

        StartCoroutine( DisableDistanceRecord());
    }

    private IEnumerator DisableDistanceRecord()
    {
        yield return new WaitForSeconds(_VisibilityLength);

        m_NewDistanceRecordGO.SetActive(false);
    }

    private IEnumerator WaitForStopKillRecord()
    {
        yield return new WaitForSeconds(_AnimationLength);

        StopKillRecord();
    }

    private void StopKillRecord()
    {
        m_NewKillTWS.enabled = false;
        m_NewKillTWS.style = UITweener.Style.Once;
        m_NewKillTWS.PlayReverse();

        StartCoroutine(DisableKillRecord());
    }

    private IEnumerator DisableKillRecord ()
    {
        yield return new WaitForSeconds( _VisibilityLength);

        m_NewKillRecordGO.SetActive( false);
    }
}
