/*
 * Drives the horse archer's flee state. On each LateUpdate while the state is active, the spine
 * and rib cage are first set back to their stored last rotations, overriding the animation pose.
 * They are then lerped toward their defaults by a factor that grows over time, and the result is
 * stored. Enter and Execute keep the flee animation on the mounted rider, though Enter does not
 * cut into an attack animation that is still playing.
 */
using UnityEngine;

/// <summary>
/// HorseArcherFlee. Spine and rib cage rotations are restored from their last values each frame and blended back to their defaults.
/// </summary>
public class HorseArcherFlee : FleeBase 
{
	private HorseArcher m_HorseArcher;
	private float m_ElapsedTime;
	
	public string m_MountedManFleeAniation;
	
	private string m_AttackAnimation = "HorseArcherAttack";

	public float m_BodyRotationFactor;
	
	public override void Start()
	{
		base.Start();
		
		m_HorseArcher = MY_TRANSFORM.GetComponent<HorseArcher>();
	}

	/// <summary>
	/// LateUpdate runs after animation, so these bone overrides are what gets rendered.
	/// </summary>
	private void LateUpdate()
    {
		if(m_IsActive)
		{
			ReturnDefaultRotation();
		}
    }

    private void ReturnDefaultRotation()
    {
		m_ElapsedTime += Time.deltaTime;
			
		m_HorseArcher.m_Spine.localRotation = m_HorseArcher.m_SpineLastLocalRotation;
		
		m_HorseArcher.m_RibCage.localRotation = m_HorseArcher.m_RibCageLastLocalRotation;
		
		// The lerp factor grows with elapsed time and reaches full return at 1; with a body factor
		// of 0.5 and a speed factor of 1, the bones sit at their defaults after 2 s.
		m_HorseArcher.m_Spine.localRotation = Quaternion.Lerp(m_HorseArcher.m_Spine.localRotation, m_HorseArcher.m_SpineDefaultLocalRotation, m_ElapsedTime * GlobalVariables.m_GlobalSpeedFactor * m_BodyRotationFactor);
		m_HorseArcher.m_SpineLastLocalRotation = m_HorseArcher.m_Spine.localRotation;
		
		m_HorseArcher.m_RibCage.localRotation = Quaternion.Lerp(m_HorseArcher.m_RibCage.localRotation, m_HorseArcher.m_RibCageDefaultLocalRotation, m_ElapsedTime * GlobalVariables.m_GlobalSpeedFactor * m_BodyRotationFactor);
		m_HorseArcher.m_RibCageLastLocalRotation = m_HorseArcher.m_RibCage.localRotation;
    }

	public override void Enter()
	{
		if(!m_HorseArcher.m_MountedManAnimation.IsPlaying(m_AttackAnimation))
		{
			m_HorseArcher.m_MountedManAnimation.Play(m_MountedManFleeAniation);	
		}
		
		base.Enter();
	}
	
	public override void Execute()
	{
		if(!m_EnemyBase.m_MountedManAnimation.IsPlaying(m_MountedManFleeAniation))
		{
			m_EnemyBase.m_MountedManAnimation.CrossFade(m_MountedManFleeAniation);
		}
		
		base.Execute();
	}

	public override void OnExit()
	{
		base.OnExit();

		// Restarts the blend for the next flee.
		m_ElapsedTime = 0;
	}
}
