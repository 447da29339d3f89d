/*
 * Adds two events to the rider's attack clip: ThrowArrow at 0.26 s and FinalizeAttack at 1.16 s,
 * each forwarding to HorseArcherAttack. A global flag lets only the first instance to Start add
 * them, so the clip does not collect duplicate events.
 */
using UnityEngine;
public class HorseArcherAnimationEvents:MonoBehaviour
{
	public Animation m_HorseArcherAnimationComp;
	public HorseArcherAttack m_HAA;
	void Start()
	{
		if(!GlobalVariables.m_HorseArcherAnimationSetupComplete)
		{
			GlobalVariables.m_HorseArcherAnimationSetupComplete=true;
			AttackSetup();
		}
	}
	void AttackSetup()
	{
		AnimationEvent throwArrowEvent = new AnimationEvent();
		throwArrowEvent.time=0.26f;
		throwArrowEvent.functionName="ThrowArrow";

		AnimationEvent finalizeAttackEvent = new AnimationEvent();
		finalizeAttackEvent.time=1.16f;
		finalizeAttackEvent.functionName="FinalizeAttack";
		
		m_HorseArcherAnimationComp[m_HAA.m_AttackAnimation].clip.AddEvent(throwArrowEvent);		
		m_HorseArcherAnimationComp[m_HAA.m_AttackAnimation].clip.AddEvent(finalizeAttackEvent);		
	}
	public void ThrowArrow()
	{
		m_HAA.Throw();
	}
	public void FinalizeAttack()
	{
		m_HAA.FinalizeAttack();
	}	
}
