/*
 * Makes a pooled head blood effect track a virtual parent's position and rotation every frame. It
 * returns itself to the head blood idle pool once its particle system is no longer alive, or when
 * the game restarts or returns to the main menu.
 */
using UnityEngine;

public class HeadBloodEmitter : MonoBehaviour 
{
	private Transform 	MY_TRANSFORM;
	// Emitter Variables.
	public 	ParticleSystem m_ParticleSystem;
	public 	Transform	m_VirtualParent;
	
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
		if (m_ParticleSystem.IsAlive() == false)
		{
			SelfPooling();
		}
		else
		{
			// Set the position of the decal to the virtual parent position.
			SetPositionAndRotation(m_VirtualParent);
		}
	}
	
	public void SetPositionAndRotation(Transform parent)
	{
		// A null parent keeps the previous parent and pose unchanged.
		if (parent == null)
		{
			return;
		}
		m_VirtualParent 	  = parent;
		MY_TRANSFORM.position = m_VirtualParent.position;
		MY_TRANSFORM.rotation = m_VirtualParent.rotation;
	}

	private void SelfPooling()
	{
		ObjectPool.AddIdleHeadBloodEmitter(MY_TRANSFORM);
	}
}
