/*
 * Wraps the audio sources of a sound effect, taken from the inspector, from the object's children
 * or from the object itself. Play has three modes: it either randomizes filters and plays the
 * first source, plays one source picked at random, or plays every source that is not already
 * playing. Each frame, Update rescales volume when the effect setting changes and stops sources in
 * the listed stop states. It also pauses sources outside the allowed states, resumes them on
 * return, and lowers their pitch while time is slowed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundFx : MonoBehaviour 
{

    public bool m_IsUsingFilters;
    public AudioFilterRandomizationBase[] m_FilterRandomizations;
	public bool m_IsRandomChoise;
    private AudioSource _CurrentAudioSource;
	
	public bool m_IsRecursively;
	public bool m_IsIgnoreTimeScale;
	
	public GlobalVariables.GameStates[] m_AllowedStates;
	private HashSet<GlobalVariables.GameStates> _AllowedStatesSet;
	
	public GlobalVariables.GameStates[] m_StoppedStates;
	private HashSet<GlobalVariables.GameStates> _StoppedStatesSet;
	private bool _IsPaused;
	
	public AudioSource[] m_AudioSources;
	public float m_DefaultVolume;
	
	public bool m_IsSpear;
	/// <summary>
	/// Pitch used while time is slowed; the much lower spear value replaces it when m_IsSpear is
	/// set.
	/// </summary>
	private float _PitchValueThanInSlowMotion = 0.85f;
	private float _PitchValueForSpear = 0.2f;
	
	private float _PreviousTimeScale = 1.0f;
	/// <summary>
	/// Starting at -1 makes the first SetVolume call apply the setting.
	/// </summary>
	private float _PreviousVolume = -1f;
	
	void Start()
	{
		// Sources assigned in the inspector are kept; Initialize still builds the state sets for
		// CheckGameStates.
		Initialize();
	}
	
	void Initialize()
    {
        _AllowedStatesSet = new HashSet<GlobalVariables.GameStates>();
		if (m_AllowedStates != null && m_AllowedStates.Length > 0)
		{
			foreach (GlobalVariables.GameStates gameState in m_AllowedStates)
			{
				_AllowedStatesSet.Add(gameState);
			}	
		}
		
		_StoppedStatesSet = new HashSet<GlobalVariables.GameStates>();
		if (m_StoppedStates != null && m_StoppedStates.Length > 0)
		{
			foreach(GlobalVariables.GameStates gameState in m_StoppedStates)
			{
				_StoppedStatesSet.Add(gameState);
			}
		}
		
		// Sources are collected only when none were assigned. Recursive or random-choice mode
		// takes every AudioSource in the hierarchy; otherwise the object's own source is used, if
		// it has one.
		if ((m_AudioSources == null || m_AudioSources.Length == 0) && (m_IsRecursively || m_IsRandomChoise))
		{
			m_AudioSources = gameObject.GetComponentsInChildren<AudioSource>();
		}
		else if ((m_AudioSources == null || m_AudioSources.Length == 0) && gameObject.GetComponent<AudioSource>() != null)
		{
			m_AudioSources = new AudioSource[]{gameObject.GetComponent<AudioSource>()};
		}
		
		// A default volume of 0 is treated as unset and becomes 1, so this field cannot silence an
		// effect.
		if(m_DefaultVolume == 0)
		{
			m_DefaultVolume = 1f;
		}
		
		// The state sets are built only here.
		SetVolume();
	}
	
	void Update()
    {
		SetVolume();
		CheckGameStates();
		CheckTimeScale();
	}
	
	public void Play()
    {
		// An empty source list triggers Initialize again, which also rebuilds the state sets.
		if(m_AudioSources.Length == 0)
		{
			Initialize();
		}
        if (m_IsUsingFilters)
        {
            foreach (AudioFilterRandomizationBase afr in m_FilterRandomizations)
            {
                afr.Randomize();
            }
            // In filter mode only the first source plays, and only after every randomizer has
            // updated its filter.
            if (!m_AudioSources[0].isPlaying)
            {
                m_AudioSources[0].Play();
            }
        }
		else if (m_IsRandomChoise)
		{
            _CurrentAudioSource = m_AudioSources[Random.Range(0, m_AudioSources.Length)];
            if (_CurrentAudioSource != null)
            {
                if (!_CurrentAudioSource.isPlaying && _CurrentAudioSource.gameObject.activeInHierarchy)
                {
                    _CurrentAudioSource.Play();
                }
            }
		}
		else
		{
			foreach (AudioSource audioSource in m_AudioSources)
			{
				if (!audioSource.isPlaying)
				{
					audioSource.Play();
				}
			}
		}
	}
	
	public void Stop()
	{
		foreach (AudioSource audioSource in m_AudioSources)
		{
			if(audioSource.isPlaying)
			{
				audioSource.Stop();
			}
		}
	}
	
	public void PlayWithoutAnyRestriction()
	{
		if(m_AudioSources.Length == 0)
		{
			Initialize();
		}
		
		if (m_IsRandomChoise)
		{
			// Unlike Play, this rewinds the picked source even if it is already playing. The
			// all-sources branch also calls Play without checking isPlaying.
			_CurrentAudioSource = m_AudioSources[Random.Range(0, m_AudioSources.Length)];
			{
				if (_CurrentAudioSource != null)
				{
					if(_CurrentAudioSource.gameObject.activeInHierarchy)
					{
						_CurrentAudioSource.time = 0;
						_CurrentAudioSource.Play();
					}
				}
			}
		}
		else
		{
			foreach (AudioSource audioSource in m_AudioSources)
			{
				audioSource.Play();
			}
		}
	}
	
	void SetVolume()
    {
		if (GlobalVariables.m_AllData == null) return;
		if (_PreviousVolume != GlobalVariables.m_AllData.m_SoundEffectVolume)
		{
            foreach (AudioSource audioSource in m_AudioSources)
			{
				audioSource.volume = m_DefaultVolume * GlobalVariables.m_AllData.m_SoundEffectVolume;
			}
			_PreviousVolume = GlobalVariables.m_AllData.m_SoundEffectVolume;
		}
	}
	
	void CheckGameStates()
	{
		// Stop states stop every source and clear the pause flag, so nothing resumes later; the
		// allowed-state check below still runs in the same frame.
		if (_StoppedStatesSet.Contains(GlobalVariables.m_CurrentGameState))
		{
			foreach (AudioSource audioSource in m_AudioSources)
			{
				_IsPaused = false;
				audioSource.Stop();
            }
        }

        // Outside the allowed states, playing sources are paused and _IsPaused marks them for
        // resuming, while the game-over menu stops them instead. An empty allowed list makes every
        // state a pausing one.
        if (!_AllowedStatesSet.Contains(GlobalVariables.m_CurrentGameState))
        {
            if (m_IsRandomChoise && _CurrentAudioSource != null)
            {
                if (_CurrentAudioSource.isPlaying)
                {
                    _IsPaused = true;
                    _CurrentAudioSource.Pause();
                }
            }
            else if (!m_IsRandomChoise && m_AudioSources[0].isPlaying)
            {
                _IsPaused = true;
                foreach (AudioSource audioSource in m_AudioSources)
                {
                    audioSource.Pause();
                }
            }
            
            if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.GameOverMenu)
            {
                _IsPaused = false;
                foreach (AudioSource audioSource in m_AudioSources)
                {
                    audioSource.Stop();
                }
            }
		}
		else
		{
			if (_IsPaused)
			{
				_IsPaused = false;
				
				if (m_IsRandomChoise && _CurrentAudioSource != null)
				{
					_CurrentAudioSource.Play();
				}
				else if (!m_IsRandomChoise)
				{
					foreach (AudioSource audioSource in m_AudioSources)
					{
						audioSource.Play();
					}
				}
			}
		}
	}
	
	void CheckTimeScale()
	{
		// Pitch is updated only when the time scale changes. Sources that ignore time scale keep
		// their pitch, but the new scale is still recorded.
		if (Time.timeScale == _PreviousTimeScale) return;
		if(!m_IsIgnoreTimeScale)
		{
			foreach(AudioSource audioSource in m_AudioSources)
			{
				if (Time.timeScale < 1f)
				{
					if(m_IsSpear)
					{
						audioSource.pitch = _PitchValueForSpear;
					}
					else
					{
						audioSource.pitch = _PitchValueThanInSlowMotion;
					}
					
				}
				else
				{
					audioSource.pitch = 1f;
				}
			}
		}
		_PreviousTimeScale = Time.timeScale;
	}
	
	void OnDisable()
	{
		_IsPaused = false;
		foreach (AudioSource audioSource in m_AudioSources)
		{
			audioSource.Stop();
		}
	}
}
