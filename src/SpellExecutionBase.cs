/*
 * Base for spell behaviours. Reset plays the optional sound, copies duration, radius and restore
 * value from the level data, and enables the component so a subclass's Update runs; Start and
 * Update are empty virtual hooks.
 */
using UnityEngine;

public class SpellExecutionBase : MonoBehaviour 
{
	#region Members

    public float m_Duration;
    public float m_Radius;
	public int m_RestoreValue;

	public float m_EnhancedEffectValue;

	public SoundFx m_SpellSound;

	#endregion

	#region Mono

	public virtual void Start()
	{		
	}

	public virtual void Update()
	{				
	}

	#endregion

	#region Methods

	public virtual void Reset(SpellLevelValue slv)
	{
		if(m_SpellSound!=null)
		{
			m_SpellSound.PlayWithoutAnyRestriction();	
		}
	
        m_Duration = slv.m_Duration;
        m_Radius = slv.m_Radius;
		m_RestoreValue= slv.m_RestoreValue;

		// Enabling is what starts a subclass's timing; PlayerMagicShield disables itself when it
		// finishes.
		enabled = true;
	}

	#endregion
}
