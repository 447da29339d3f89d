/*
 * Lets a caller re-roll an audio filter on the same object. Each subclass overrides the empty
 * virtual Randomize, looks up its filter component at call time, and returns without change if the
 * filter is absent. Otherwise it draws a new value with Random.Range between its min and max
 * fields. The low-pass subclass draws cutoff and resonance independently, each only when its own
 * flag is set.
 */
using UnityEngine;

public class AudioFilterRandomizationBase : MonoBehaviour
{
    public virtual void Randomize()
    {

    }
}

public class DistorsionFilterRandomization : AudioFilterRandomizationBase
{
    public float m_DistortionLevelMin;
    public float m_DistortionLevelMax;
    private AudioDistortionFilter _Adf;

    public override void Randomize()
    {
        _Adf = transform.GetComponent<AudioDistortionFilter>();
        if (_Adf != null)
        {
            _Adf.distortionLevel = Random.Range(m_DistortionLevelMin, m_DistortionLevelMax);
        }
    }
}

public class LowPassFilterRandomization : AudioFilterRandomizationBase
{
    public bool m_IsCutoffFrequencyRandomize;
    public float m_CutoffFrequencyMin;
    public float m_CutoffFrequencyMax;
    public bool m_IsLowpassResonanceRandomize;
    public float m_LowpassResonanceMin;
    public float m_LowpassResonanceMax;

    private AudioLowPassFilter _Alpf;

    public override void Randomize()
    {
        // The component is fetched on every call rather than once, so a filter added or removed
        // after startup is still picked up.
        _Alpf = transform.GetComponent<AudioLowPassFilter>();
        if (_Alpf == null) return;

        if (m_IsCutoffFrequencyRandomize)
        {
            _Alpf.cutoffFrequency = Random.Range(m_CutoffFrequencyMin, m_CutoffFrequencyMax);
        }

        if (m_IsLowpassResonanceRandomize)
        {
            _Alpf.lowpassResonaceQ = Random.Range(m_LowpassResonanceMin, m_LowpassResonanceMax);
        }
    }
}
