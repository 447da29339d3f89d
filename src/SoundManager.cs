/*
 * Keeps an object's audio sources, either its own or all in its hierarchy, matched each frame to
 * the music or effect settings. In music mode it acts only when the music volume changes: at zero
 * it disables the sources, and otherwise it sets their volume and starts them. In effect mode it
 * pauses or stops sources in restricted pause, resurrection-wait or game-over states. In any other
 * state it applies the effect volume, starts looping sources and sets pitch from the time scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour 
{
	public bool m_IsMusic;
	public bool m_IsRecursively;
	public bool m_IsManualyActivate;
	public bool m_IsIgnoreTimeScale;
	public GlobalVariables.GameStates[] m_RestrictedStates;
	private HashSet<GlobalVariables.GameStates> _RestrictedStatesSet;
	
	private AudioSource[] m_AudioSources;
	
	public bool m_IsSoundStarted;
	
	private float m_PreviousVolume = -1;
	
	void Start()
    {
        _RestrictedStatesSet = new HashSet<GlobalVariables.GameStates>();
		if(m_RestrictedStates != null)
		{
			foreach (GlobalVariables.GameStates gameState in m_RestrictedStates)
			{
				_RestrictedStatesSet.Add(gameState);
			}	
		}
		
		if(m_IsRecursively)
		{
			m_AudioSources = gameObject.GetComponentsInChildren<AudioSource>();
		}
		else if (gameObject.GetComponent<AudioSource>() != null)
		{
			m_AudioSources = new AudioSource[]{gameObject.GetComponent<AudioSource>()};
        }
        
        SetVolume();
    }
	
	void Update()
    {
		SetVolume();
	}
	
	void SetVolume()
    {
		if (m_IsMusic)
        {
			// Every music source uses the in-game factor. A change of setting is the only trigger,
			// so a source stopped elsewhere stays stopped until the setting changes again.
			if(GlobalVariables.m_AllData.m_MusicVolume != m_PreviousVolume)
			{
				foreach (AudioSource audioSource in m_AudioSources)
				{
					
                    if (GlobalVariables.m_AllData.m_MusicVolume <= 0)
					{
						audioSource.enabled = false;
					}
					else
					{
						audioSource.enabled = true;

                        audioSource.volume = GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_InGameMusicDecreasingFactor;  

						if(!audioSource.isPlaying)
						{
							audioSource.Play();
						}
					}
				}
				
				m_PreviousVolume = GlobalVariables.m_AllData.m_MusicVolume;
			}
		}
		else
		{
			// A state pauses or stops sources only if it is both the current state and listed as
			// restricted; unrestricted states fall through to the normal volume path.
			if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Pause
				&& _RestrictedStatesSet.Contains(GlobalVariables.GameStates.Pause))
			{
				foreach (AudioSource audioSource in m_AudioSources)
				{
					if(audioSource.enabled)
					{
						audioSource.Pause();
					}
				}
			}
			else if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.WaitingResurrection
				&& _RestrictedStatesSet.Contains(GlobalVariables.GameStates.WaitingResurrection))
			{
				foreach (AudioSource audioSource in m_AudioSources)
				{
					if(audioSource.enabled)
					{
						audioSource.Pause();
					}
				}
			}
			else if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.GameOverMenu
				&& _RestrictedStatesSet.Contains(GlobalVariables.GameStates.GameOverMenu))
			{
				foreach (AudioSource audioSource in m_AudioSources)
				{
					if(audioSource.enabled)
					{
						audioSource.Stop();
						// Clearing the flag keeps manually activated loops silent after game over
						// until m_IsSoundStarted is set again.
						m_IsSoundStarted = false;
					}
				}
			}
			else
			{
				foreach (AudioSource audioSource in m_AudioSources)
				{
					if (GlobalVariables.m_AllData.m_SoundEffectVolume <= 0)
					{
						audioSource.enabled = false;
					}
					else
					{
						audioSource.enabled = true;
						audioSource.volume = GlobalVariables.m_AllData.m_SoundEffectVolume;
						
						//if this sound loop and autoplay yes
						if(!audioSource.isPlaying && audioSource.loop && !m_IsManualyActivate)
						{
							audioSource.Play();
						}
						else if(!audioSource.isPlaying && audioSource.loop && m_IsManualyActivate && m_IsSoundStarted)
						{
							audioSource.Play();
						}
					}
					
					if (m_IsIgnoreTimeScale) continue;
					// Any slowed time scale gives a fixed pitch of 0.35, not one proportional to
					// the scale.
					if (Time.timeScale < 1f)
					{
						audioSource.pitch = 0.35f;
					}
					else
					{
						audioSource.pitch = 1f;
					}
				}
			}
		}
	}
}
