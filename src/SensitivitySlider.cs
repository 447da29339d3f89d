/*
 * Maps the stored sensitivity to a slider value and back using value = slider × factor + base.
 * With a base of 1 and a factor of 4, a sensitivity of 3 shows as 0.5.
 */
using UnityEngine;

public class SensitivitySlider : MonoBehaviour
{	
	public UISlider m_UISlider;

	void OnEnable()
	{
		m_UISlider.value = ( GlobalVariables.m_AllData.m_SensitivityValue - GlobalVariables.m_AllData.m_SensitivityBaseValue)/GlobalVariables.m_AllData.m_SensitivitySliderCorrectionFactor;
	}
	
	public void ValueChanged()
	{
		GlobalVariables.m_AllData.m_SensitivityValue = m_UISlider.value * GlobalVariables.m_AllData.m_SensitivitySliderCorrectionFactor + GlobalVariables.m_AllData.m_SensitivityBaseValue;
	}
}
