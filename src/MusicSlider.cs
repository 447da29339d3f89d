/*
 * Binds a slider to the stored music volume, loading it on enable and writing it back on every
 * change.
 */
using UnityEngine;

public class MusicSlider : MonoBehaviour
{
	public UISlider m_UISlider;

	void OnEnable()
	{
		m_UISlider.value = GlobalVariables.m_AllData.m_MusicVolume;
	}
	
	public void ValueChanged()
	{
		GlobalVariables.m_AllData.m_MusicVolume = m_UISlider.value;
	}
}
