/*
 * Binds a slider to the stored sound effect volume, loading it on enable and writing it back on
 * each change.
 */
using UnityEngine;

public class SoundSlider : MonoBehaviour
{
	public UISlider m_UISlider;

	void OnEnable()
	{
		m_UISlider.value = GlobalVariables.m_AllData.m_SoundEffectVolume;
	}
	
	public void ValueChanged()
	{
		GlobalVariables.m_AllData.m_SoundEffectVolume = m_UISlider.value;
	}
}
