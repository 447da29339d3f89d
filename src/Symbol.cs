/*
 * Handles the breakable symbol of a spell pickup. When a collider on the player sword layer enters
 * the trigger while the runner is attacking left or right, it plays the break sound and glass
 * effects. It then hides and disables the parent's symbol and records the parent spell and its
 * data on the runner.
 */
using UnityEngine;

public class Symbol : MonoBehaviour 
{
	public SpellBase m_ParentSpellBase;

	//AnIdleMover isnt changing previously defined masks
	private int _PlayerSwordLayer = 12;

	public ParticleSystem m_GlassMain;
	public ParticleSystem m_GlassSmoke;

	public SoundFx m_GlassBreakSound;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.layer == _PlayerSwordLayer)
		{
			if (GlobalVariables.m_Runner.m_RunnerState == RunnerStates.AttackLeft 
				|| GlobalVariables.m_Runner.m_RunnerState == RunnerStates.AttackRight)
			{
				BreakSymbolAndTakeSpell();
			}
		}
	}

	public void BreakSymbolAndTakeSpell()
	{
        if (m_GlassBreakSound != null)
        {
            m_GlassBreakSound.Play();
        }
        
		//for monolithic particles
		//pool based
		m_ParentSpellBase.m_SymbolMeshRenderer.enabled = false;
		m_ParentSpellBase.m_SymbolCollider.enabled = false;

		m_ParentSpellBase.m_ElapsedLifeTime = 0;

		m_GlassMain.Stop();
		m_GlassMain.Clear();

		m_GlassMain.Play();

		m_GlassSmoke.Stop();
		m_GlassSmoke.Clear();

		m_GlassSmoke.Play();

		//save into runner
		//not killed yet
		GlobalVariables.m_Runner.m_TakenSpellBase = m_ParentSpellBase;
		// The spell type's integer value indexes the spell list, so the SpellTypes order must
		// match m_Spells.
		GlobalVariables.m_Runner.m_TakenSpellData = 
			GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[(int)m_ParentSpellBase.m_SpellType];

		GameStatistics.TakenPowerupCount++;
	}
}
