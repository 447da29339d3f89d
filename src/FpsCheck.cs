using UnityEngine;

/// <summary>
/// Script of the FpsCheck scene. It counts frames over m_MeasureTime seconds of real time, sets
/// the speed and memory flags MainMenuManager and TileManager read, saves them and loads the main
/// menu back. Below m_NormalFpsLimit the device counts as normal (one quality level lower), below
/// m_LowFpsLimit also as low.
/// </summary>
public class FpsCheck : MonoBehaviour
{
	public float m_MeasureTime = 3f;
	public float m_NormalFpsLimit = 28f;
	public float m_LowFpsLimit = 20f;
	/// <summary>
	/// In megabytes, as SystemInfo.systemMemorySize reports.
	/// </summary>
	public int m_SufficientRam = 1024;

	private int m_FrameCount;
	private float m_StartTime = -1f;
	private bool m_Checked;

	void Start()
	{
		GlobalVariables.m_SceneType = GlobalVariables.SceneTypes.CheckFps;
	}

	void Update()
	{
		if (m_Checked)
			return;

		// Timing starts on the first frame, so the scene load itself is not counted.
		if (m_StartTime < 0f)
		{
			m_StartTime = Time.realtimeSinceStartup;
			return;
		}

		m_FrameCount++;
		float elapsed = Time.realtimeSinceStartup - m_StartTime;
		if (elapsed < m_MeasureTime)
			return;

		float fps = m_FrameCount / elapsed;
		GlobalVariables.m_IsNormalFPS = fps < m_NormalFpsLimit;
		GlobalVariables.m_IsLowFPS = fps < m_LowFpsLimit;
		GlobalVariables.m_InSufficientRam = SystemInfo.systemMemorySize < m_SufficientRam;
		GlobalVariables.m_WasFPSChecked = true;
		m_Checked = true;

		// DataManager.Save stores the four flags with the rest of the save.
		if (GlobalVariables.m_AllData != null)
			DataManager.Save();

		Application.LoadLevel(GlobalVariables.m_MainMenuSceneName);
	}
}
