/*
 * Fades a full-screen sprite to opaque or back to transparent. StartFading records the start time,
 * direction and starting alpha, then activates the object. Update advances alpha from the level
 * time until the fade ends, and a fade to transparent also deactivates the object.
 */
using UnityEngine;

public class ScreenFade : MonoBehaviour
{
    public enum FadeType : byte {
        None = 0,
        ToBlack,
        ToWhite,
	}
	
	public UISprite m_Sprite;
	private Color m_SpriteColor;
	public float m_AlfaValue;

    public float m_FadingStartTime;
    public float m_CurrentTime;
    public float m_ElapsedTime;
    public FadeType m_FadeType;

    /// <summary>
    /// A fade to black also sets timeScale to 0.001, and Time.timeSinceLevelLoad then grows by
    /// 0.001 per real second. While that scale holds, the factor 2000 makes the fade last half a
    /// real second. At normal speed, the factor 2 also makes the fade back take half a second.
    /// </summary>
    private float m_ElapsedTimeFactorToBlack = 2000f;
    private float m_ElapsedTimeFactorToWhite = 2f;

    private void Start ()
    {
        // Only the alpha is changed afterwards; the other channels keep the sprite's color from
        // start.
        m_SpriteColor = m_Sprite.color;
    }

    private void Update ()
    {
        if (m_FadeType != FadeType.None)
        {
            m_CurrentTime = Time.timeSinceLevelLoad;

            if (m_FadeType == FadeType.ToBlack)
            {
                m_ElapsedTime = (m_CurrentTime - m_FadingStartTime) * m_ElapsedTimeFactorToBlack;

                m_AlfaValue = Mathf.Lerp(0f,1f, m_ElapsedTime);

                m_SpriteColor.a = m_AlfaValue;
                m_Sprite.color = m_SpriteColor;

                // Lerp clamps its interpolant, so alpha reaches exactly 1 and the fade ends.
                if (m_AlfaValue >= 1f)
                {
                    m_FadeType = FadeType.None;
                }
            }
            else if (m_FadeType == FadeType.ToWhite)
            {
                m_ElapsedTime = (m_CurrentTime - m_FadingStartTime) * m_ElapsedTimeFactorToWhite;

                m_AlfaValue = Mathf.Lerp(1f, 0f, m_ElapsedTime);

                m_SpriteColor.a = m_AlfaValue;
                m_Sprite.color = m_SpriteColor;

                if (m_AlfaValue <= 0f)
                {
                    m_FadeType = FadeType.None;

                    gameObject.SetActive( false);
                }
            }
        }
    }

    public void StartFading(bool toBlack)
    {
        m_CurrentTime = m_FadingStartTime = Time.timeSinceLevelLoad;
            
        if (toBlack)
        {
            Time.timeScale = 0.001f;

            m_FadeType = FadeType.ToBlack;

            m_SpriteColor.a = 0f;
            m_Sprite.color = m_SpriteColor;
        }
        else
        {
            m_FadeType = FadeType.ToWhite;
            m_SpriteColor.a = 1f;
            m_Sprite.color = m_SpriteColor;
        }

        gameObject.SetActive( true);
    }
}
