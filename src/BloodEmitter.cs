/*
 * Plays blood particles that follow a virtual parent and hands the emitter back to the plain or
 * rider idle pool once both particle systems have died out. While particles live and a parent is
 * set, each frame copies the parent's position and switches both systems to world space, so
 * emitted particles stay where they were spawned as the emitter moves. On death they revert to
 * local space.
 */
using UnityEngine;

public class BloodEmitter : MonoBehaviour 
{
	// Emitter Variables.
	public 	Transform	m_VirtualParent;
	private Transform 	MY_TRANSFORM;
	public 	ParticleSystem 		m_ParticleSystem;
	public 	ParticleSystem[]	m_ParticleSystems;
	public  bool 				m_IsRiderBloodEmitter;
	
	private void Awake()
	{
		MY_TRANSFORM = transform;
		DontDestroyOnLoad(gameObject);
	}
	
	private void Update()
	{
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
		{
			SelfPooling();
		}
		// Check for the decal is alive.
		if (m_ParticleSystems[0].IsAlive() == false && m_ParticleSystems[1].IsAlive() == false)
		{
			m_ParticleSystems[0].simulationSpace = ParticleSystemSimulationSpace.Local;
			m_ParticleSystems[1].simulationSpace = ParticleSystemSimulationSpace.Local;
			// Cleared so the pooled emitter no longer follows its old parent.
			m_VirtualParent = null;
			if (m_IsRiderBloodEmitter == false)
			{
				ObjectPool.AddIdleBloodEmitter(MY_TRANSFORM);
			}
			else
			{
				ObjectPool.AddIdleRiderBloodEmitter(MY_TRANSFORM);
			}
		}
		else
		{
			// Check for the virtual parent is not null.
			if (m_VirtualParent != null)
			{
				// Set the position of the decal to the virtual parent position.
				MY_TRANSFORM.position = m_VirtualParent.position;
				m_ParticleSystems[0].simulationSpace = ParticleSystemSimulationSpace.World;
				m_ParticleSystems[1].simulationSpace = ParticleSystemSimulationSpace.World;
			}
		}
	}
	
	public void StartParticles()
	{
		// Needs m_VirtualParent set beforehand, and m_ParticleSystems needs at least two entries;
		// only the first system is started here.
		MY_TRANSFORM.position = m_VirtualParent.position;
		m_ParticleSystems[0].Play();
	}

	private void SelfPooling()
	{
		ObjectPool.AddIdleBloodEmitter(MY_TRANSFORM);
	}
}
