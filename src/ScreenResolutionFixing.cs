/*
 * Once per run, lowers the resolution to fit 960x640 while keeping the aspect ratio, then sets it
 * fullscreen; the GlobalVariables flag skips later runs.
 */
using UnityEngine;

public class ScreenResolutionFixing : MonoBehaviour 
{
	private float _TargetWidth = 960.0f;
	private float _TargetHeight = 640.0f;
	
	private float _WidthRatio;
	private float _HeightRatio;
	private float _CurrentRatio;
	
	private void Start()
	{
		_CurrentRatio = 0.0f;
		
		if (!GlobalVariables.m_IsScreenResSetted)
		{
			if (Screen.width >= _TargetWidth)
			{
				_WidthRatio = _TargetWidth / Screen.width;
			}
			
			if (Screen.height >= _TargetHeight)
			{
				_HeightRatio = _TargetHeight / Screen.height;
			}
			
			// At 1920x1080: ratios 0.5 and 0.593, so the larger (0.593) is used, giving 1138x640.
			// If both dimensions are below target, nothing changes.
			if ((_WidthRatio != 0.0f) || (_HeightRatio != 0.0f))
			{
				if (_WidthRatio > _HeightRatio)
				{
					_CurrentRatio = _WidthRatio;
				}
				else
				{
					_CurrentRatio = _HeightRatio;
				}
				
				int width = Mathf.RoundToInt(Screen.width * _CurrentRatio);
				int height = Mathf.RoundToInt(Screen.height * _CurrentRatio);
				
				Screen.SetResolution(width, height, true);
			}
		}
		
		GlobalVariables.m_IsScreenResSetted = true;	
	}
}
