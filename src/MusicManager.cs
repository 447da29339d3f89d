/*
 * Crossfades between music tracks and keeps the current track's volume in step with the music
 * setting. FadeIn chooses the outgoing and incoming sources and starts the incoming one at zero
 * volume. Update then advances a shared 0-to-1 progress value, lerping the outgoing track down and
 * the incoming track up to the music volume scaled by either the in-game or the menu factor. When
 * progress reaches 1 it pauses the old track and makes the new one current. The static instance
 * keeps the first enabled manager, and the object survives scene loads.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour 
{

	public AudioSource m_NextMusic;
	public AudioSource m_PrevMusic;

	private AudioSource m_CurrentMusic;

	private float _PrevVolume;
    /// <summary>
    /// Progress grows by half of each unscaled second, so a normal fade lasts about two real
    /// seconds.
    /// </summary>
    private float _FadeSpeed = 0.5f;
    private bool _IsFading;
	private float _ElapsedTime;
    public AudioSource m_MainMenuMusic;
    public AudioSource m_InGameMusic;
    public AudioSource m_PlayerDeathMusic;

    public static MusicManager instance = null;
    private void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

	void Start () {
        DontDestroyOnLoad(gameObject);

		_PrevVolume = GlobalVariables.m_AllData.m_MusicVolume;
	}
	
	void Update () {

        if (m_NextMusic != null)
        {
            if (_IsFading)
            {
                _ElapsedTime += Time.unscaledDeltaTime * _FadeSpeed;
                // In the player-death state progress also gains 2.5 per scaled second, so at time
                // scale 1 it grows by 3.0 per second and the fade takes about a third of a second.
                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.PlayerDeath)
                {
                    _ElapsedTime += Time.deltaTime * _FadeSpeed * 5;
                }
                
                if (m_PrevMusic != null)
                {
                    if (m_PrevMusic.Equals(m_InGameMusic))
                    {
                        m_PrevMusic.volume = Mathf.Lerp(GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_InGameMusicDecreasingFactor, 0, _ElapsedTime);
                    }
                    else
                    {
                        m_PrevMusic.volume = Mathf.Lerp(GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_MenuMusicDecreasingFactor, 0, _ElapsedTime);
                    }
                }
                if (m_NextMusic.Equals(m_InGameMusic))
                {
                    m_NextMusic.volume = Mathf.Lerp(0, GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_InGameMusicDecreasingFactor, _ElapsedTime);
                }
                else
                {
                    m_NextMusic.volume = Mathf.Lerp(0, GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_MenuMusicDecreasingFactor, _ElapsedTime);
                }

                // Mathf.Lerp clamps its third argument, so overshooting 1 on the last frame still
                // lands exactly on the end volumes.
                if (_ElapsedTime >= 1)
                {
                    _ElapsedTime = 0;
                    _IsFading = false;
                    m_CurrentMusic = m_NextMusic;
                    m_NextMusic = null;
                    if (m_PrevMusic != null)
                    {
                        m_PrevMusic.Pause();
                        m_PrevMusic = null;
                    }
                }
            }
        }

		// Reapplies the volume only when the music setting changes; this waits until a current track
		// is set.
		if (m_CurrentMusic != null && _PrevVolume != GlobalVariables.m_AllData.m_MusicVolume)
		{
            if (m_CurrentMusic.Equals(m_InGameMusic))
            {
                m_CurrentMusic.volume = GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_InGameMusicDecreasingFactor;
            }
            else
            {
                m_CurrentMusic.volume = GlobalVariables.m_AllData.m_MusicVolume * GlobalVariables.m_AllData.m_MenuMusicDecreasingFactor;
            }

			_PrevVolume = GlobalVariables.m_AllData.m_MusicVolume;
		}
	}

	public void FadeIn(AudioSource nextMusic)
	{
		// A new request during a running fade turns the half-faded incoming track into the
		// outgoing one and pauses the track that was already fading out.
		if (_IsFading && m_NextMusic != null && nextMusic != m_NextMusic)
		{
            if (m_PrevMusic != null)
            {
                m_PrevMusic.Pause();
            }
            m_PrevMusic = m_NextMusic;
		}
		else
		{
            m_PrevMusic = m_CurrentMusic;
		}
		m_NextMusic = nextMusic;
        // A track that is already playing is not restarted, and no fade begins for it.
        if (!m_NextMusic.isPlaying)
        {
            if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.WaitingResurrection)
            {
                m_NextMusic.Stop();
            }
		  
            _IsFading = true;
            _ElapsedTime = 0;
            m_NextMusic.volume = 0;
            m_NextMusic.Play();

        }
	}
}
