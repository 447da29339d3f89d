/*
 * Each frame maps runner health into 0..1 for the progress bar; InverseLerp clamps, so 30 of a
 * maximum of 120 gives 0.25 and negative health gives 0.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour 
{
    #region Members

    public ProgressBar m_PB;

    private float _ProgressValue;

    #endregion

    #region Mono

    void Update()
    {
        _ProgressValue = Mathf.InverseLerp(0, GlobalVariables.m_Runner.m_RunnerMaxHealth, GlobalVariables.m_Runner.Health);

        m_PB.SetProgress(_ProgressValue);
    }

    #endregion
}
