/*
 * A singleton that drives the equipped weapon's SwordTrail. StartSwordTrail turns on sampling.
 * While sampling, each LateUpdate interpolates the sword between last frame's pose and this
 * frame's pose in sub-steps, adds a section per step and rebuilds the mesh. After StopSwordTrail
 * the mesh keeps updating for m_UpdateDuration seconds so sections age out, then it is cleared.
 * SetPrevious runs every LateUpdate to record the pose for the next frame.
 */
using UnityEngine;

public class SwordTrailManager : MonoBehaviour 
{
	public static SwordTrailManager m_Instance;

    private Runner m_Runner;

	private SwordTrail m_SwordTrail;

	private bool m_UpdateTrail;
    private bool m_IterateTrail;
	private float m_TrailStopTime;

    private float m_UpdateDuration=0.3f;

    private Transform m_Sword;

    private Vector3 m_PreviousPositon;
    private Quaternion m_PreviousRotation;
		
    private Vector3 m_PreviousFwd;

	private bool m_IsLeft;

	private int m_IterationPerSecond=100;
    private float m_SmoothOffset=1;
			
    void Awake()
    {
        // Set in Awake, so the last instance created is the one callers reach.
        m_Instance=this;
    }
	
    void Start()
    {
        m_Runner = GlobalVariables.m_Runner;
		m_Sword = GlobalVariables.m_ItemSelection.m_CreatedSword;

        // Falls back to the axe when no sword was created.
        if (m_Sword == null)
            m_Sword = GlobalVariables.m_ItemSelection.m_CreatedAxe;

        m_SwordTrail = m_Sword.GetComponent<WeaponNodes>().m_TrailNode.GetComponent<SwordTrail>();

		if(m_Runner==null || m_SwordTrail==null)
		{
			enabled=false;
		}
    }

    void LateUpdate()
    {   
        if (m_UpdateTrail)
        {
            UpdateTrail();
        }	

		SetPrevious();
    }
	
	public void StartSwordTrail(bool isLeft)
	{
		// Ignored while the trail is still updating, including the fade-out after a stop, so the
		// side cannot change mid-trail.
		if(m_UpdateTrail)
		{
			return;
		}

        m_UpdateTrail = true;
		m_IsLeft=isLeft;  

		m_IterateTrail=true;
	}
	
	public void StopSwordTrail()
	{
        m_IterateTrail = false;
		m_TrailStopTime=Time.time;
	}

    private void UpdateTrail()
    {	
		if(m_IterateTrail)
		{
			IterateTrail();
        	m_SwordTrail.UpdateTrail(Time.time,Time.deltaTime);
		}      		
		else if(m_TrailStopTime+m_UpdateDuration>Time.time)
        {
            // For example, stopped at 10.0 with 0.3 s, updating continues until 10.3, then the
            // next branch clears the trail.
            m_SwordTrail.UpdateTrail(Time.time, Time.deltaTime);
        }
        else
        {
            m_UpdateTrail = false;
            m_SwordTrail.ClearTrail();
        }
    }

    private void IterateTrail()
    {
        // For example, a deltaTime of 0.033 at 100 per second gives ceil(3.3)=4 sub-steps, with
        // factor 0.25, 0.5, 0.75 and 1.0.
        int quality = Mathf.CeilToInt(Time.deltaTime*m_IterationPerSecond);
        float qualityFactor = 1.0f/quality;
				
		float factor = qualityFactor;
		
		float time = Time.time - Time.deltaTime;
		
		
		Vector3 swordPos=m_Sword.position;
		Quaternion swordRot=m_Sword.rotation;
				   
		// One minus the dot of the unit forward vectors gives 0 when unchanged and up to 2 when
		// reversed, so faster turns bow the path more.
		float angle= Vector3.Dot(m_PreviousFwd,m_Sword.forward);
		angle=1-angle;
		
		float distance= Vector3.Magnitude(swordPos-m_PreviousPositon);
		
		// Translate works in the sword's local space, and factor*(1-factor) is 0 at both ends and
		// 0.25 midway, so the sub-steps bulge between the two poses.
		Vector3 btemp=m_SmoothOffset* angle * distance* Vector3.forward;
		
        for (int i = 0; i < quality; ++i)
        {
			// The sword's transform is moved for sampling; the last step, with factor about 1,
			// puts it back near its current pose.
			m_Sword.position=Vector3.Lerp(m_PreviousPositon,swordPos,factor);
			m_Sword.Translate(factor*(1-factor)*btemp);
		
			m_Sword.rotation=Quaternion.Slerp(m_PreviousRotation,swordRot,factor);			          
                      
            // The timestamps spread across the last frame, from
            // Time.time-deltaTime+deltaTime/quality up to Time.time.
            m_SwordTrail.Iterate(factor*Time.deltaTime + time,m_IsLeft);
          
            factor += qualityFactor;
        }
    }
	   
	private void SetPrevious()
	{
		 // Recorded every frame even when idle, so the first sampled frame interpolates from a
		 // recent pose.
		 m_PreviousPositon=m_Sword.position;
		 m_PreviousRotation=m_Sword.rotation;
		 m_PreviousFwd=m_Sword.forward;
	}
}
