/*
 * Represents a pooled spell pickup: a rotating symbol with optional particle systems and
 * animations. StartEffect turns these on and drops the pickup onto the tile below, matching m_WP's
 * rotation. Update spins the symbol and hands the pickup back to ObjectPool after 15 seconds or in
 * a Restart or ReturnMainMenu game state, and OnDisable stops and clears its effects.
 */
using UnityEngine;

public class SpellBase : MonoBehaviour 
{
	private Transform MY_TRANSFORM;

    public GlobalVariables.SpellTypes m_SpellType;

	private float m_RotationDegree = 45;

	private float m_LifeTime = 15;
	/// <summary>
	/// Counts toward m_LifeTime; Symbol sets it back to zero when the spell is taken.
	/// </summary>
	public float m_ElapsedLifeTime;

	private float m_RayLength = 5000;

	public WayPoint m_WP;

	public Transform m_SymbolTransform;
	public MeshRenderer m_SymbolMeshRenderer;
    public Collider m_SymbolCollider;
	public LayerMask m_TileLayerMask;
	private RaycastHit _HitInfo;
	private Vector3 m_RayHitPosition;
	private Vector3 _TempPosition;

	public ParticleSystem m_RunePS;

	public ParticleSystem m_PSOne;
	public Animation m_PSOneAnimation;

	public ParticleSystem m_PSTwo;
	public Animation m_PSTwoAnimation;

	public ParticleSystem m_PSThree;
	public Animation m_PSThreeAnimation;


	public virtual void Awake()
	{
		MY_TRANSFORM = transform;

		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Enables the symbol's renderer and collider so it can be seen and struck, and plays whichever
	/// optional effects are assigned.
	/// </summary>
	public void StartEffect()
	{
        m_SymbolMeshRenderer.enabled = true;
		m_SymbolCollider.enabled = true;

		m_RunePS.Play();

		if (m_PSOne != null)
		{
			m_PSOne.Play();
		}

		if (m_PSOneAnimation != null)
		{
			m_PSOneAnimation.Play();
		}

		if (m_PSTwo != null)
		{
			m_PSTwo.Play();
        }

		if (m_PSTwoAnimation != null)
		{
			m_PSTwoAnimation.Play();
		}

		if (m_PSThree != null)
		{
			m_PSThree.Play();
		}

		if (m_PSThreeAnimation != null)
		{
			m_PSThreeAnimation.Play();
		}

		//hit and then set position and rotation

		Physics.Raycast(MY_TRANSFORM.position, Vector3.down, out _HitInfo, m_RayLength, m_TileLayerMask);

		// If the downward ray finds no tile within 5000 units, the pickup goes straight back to
		// the pool.
		if (_HitInfo.collider != null)
		{
			
			_TempPosition = _HitInfo.point;
			// Raised 0.1 units so the pickup sits just above the tile surface.
			_TempPosition.y += 0.1f;
			MY_TRANSFORM.position = _TempPosition;

			//_WP is always fine.no need for extra control
			MY_TRANSFORM.rotation = m_WP.transform.rotation;
		}
		else
		{
			SelfPooling();
		}
	}

	public virtual void Update()
	{
		if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart ||
           GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
		{
			SelfPooling();
		}

		m_SymbolTransform.Rotate(Vector3.up, m_RotationDegree * Mathf.Deg2Rad);

		m_ElapsedLifeTime += Time.deltaTime;

		if (m_ElapsedLifeTime >= m_LifeTime)
		{
			//return to the pool
			ObjectPool.AddIdleSpell(this);
		}
	}

	private void SelfPooling()
	{
		ObjectPool.AddIdleSpell(this);
	}

	private void OnDisable()
	{
		m_RunePS.Stop();
		m_RunePS.Clear();

		if (m_PSOne != null)
		{
			m_PSOne.Stop();
			m_PSOne.Clear();
		}

		if (m_PSOneAnimation != null)
		{
			m_PSOneAnimation.Stop();
		}

		if (m_PSTwo != null)
		{
			m_PSTwo.Stop();
			m_PSTwo.Clear();
		}

		if (m_PSTwoAnimation != null)
		{
			m_PSTwoAnimation.Stop();
		}
    }
}
