/*
 * Scales a sphere trigger's radius with the squared distance to the player, mapping 40..2000 onto
 * radii 1..6, or 0.5..5 when a Symbol component is present; the update is skipped in the main
 * menu.
 */
using UnityEngine;

public class ArrowTriggeredResize : MonoBehaviour
{
    Transform MY_TRANSFORM;
    public SphereCollider sc;
    
    float m_RadiusRatio;

    float m_MaxRadius = 6f;
    float m_MinRadius = 1f;

    float m_MaxDistance = 2000;
    float m_MinDistance = 40;

    void Start()
    {
        MY_TRANSFORM = transform;

        if(MY_TRANSFORM.GetComponent<Symbol>() != null)
        {
            m_MaxRadius -= 1f;
            m_MinRadius -= 0.5f;
        }
    }

    void Update()
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
        {
            return;
        }

        // Because the distance is squared, the ramp spans about 6.3 to 44.7 units, and InverseLerp
        // clamps values outside that range.
        m_RadiusRatio = Mathf.InverseLerp(m_MinDistance, m_MaxDistance, (this.MY_TRANSFORM.position - GlobalVariables.m_PlayerTransform.position).sqrMagnitude);

        sc.radius = Mathf.Lerp(m_MinRadius, m_MaxRadius, m_RadiusRatio);
    }
}
