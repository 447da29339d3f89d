/*
 * Shows a progress value from 0 to 1 by scaling a foreground transform along x, or along y when
 * vertical. The other axes keep the scale the transform had at start.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public Transform m_ForegroundTransform;

    private Vector3 _ForeGroundDefaultScale;
    private Vector3 _CurrentScale;

    private float _ElapsedTime;

    public bool m_IsVertical;

    private void Start()
    {
        _ForeGroundDefaultScale = m_ForegroundTransform.localScale;
    }

	public void SetProgress( float progress)
    {
        progress = Mathf.Clamp01( progress);

        _CurrentScale = _ForeGroundDefaultScale;

        if (m_IsVertical)
        {
            // The value replaces that axis outright rather than multiplying the original scale, so
            // full progress means a scale of exactly 1.
            _CurrentScale.y = progress;
        }
        else
        {
            _CurrentScale.x = progress;
        }

        m_ForegroundTransform.localScale = _CurrentScale;
    }
}
