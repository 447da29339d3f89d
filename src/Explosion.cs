/*
 * A pooled explosion effect. Initialize plays a sound and raycasts down to find the tile below. It
 * then kills each living enemy on that tile within 10 units, recording kill statistics and
 * applying the current weapon's drain. Update hands the explosion back to the pool once its
 * longest-lived particle system has finished.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
	private Vector3 m_MyPosition;
	public LayerMask m_TileLayerMask;
	private RaycastHit m_Hit;
	private Vector3 m_RayStartPosition;
	/// <summary>
	/// Compared with sqrMagnitude, so the kill radius is 10 units.
	/// </summary>
	private float m_Range = 100;     // Equals to 10 X 10
	private Tile m_CurrentTile;
	public ParticleSystem m_LongestLifeTimePS;
	public bool m_IsPowerup = false;

	public ParticleSystem m_ShockWavePS;
	public ParticleSystem m_DustPS;
	public ParticleSystem m_SmokePS;
	public ParticleSystem m_FlarePS;
	public ParticleSystem m_LightDustPS;

	public SoundFx m_ExplosionSound;

	void Awake()
	{
		// Kept across scene loads so pooled instances persist.
		DontDestroyOnLoad(this.gameObject);
	}

	public void Initialize()
	{
		m_MyPosition = transform.position;
		m_RayStartPosition = m_MyPosition;
		// The ray starts 50 units higher and reaches 500 down, so a tile at or just above the
		// explosion is still hit.
		m_RayStartPosition.y += 50;

		if (m_ExplosionSound != null)
		{
			m_ExplosionSound.PlayWithoutAnyRestriction();
		}

		if (Physics.Raycast(m_RayStartPosition, Vector3.down, out m_Hit, 500, m_TileLayerMask))
		{

			if (!m_IsPowerup)
			{
				// Only non-powerup explosions snap to the hit point; a powerup keeps its own
				// position for the range check.
				m_MyPosition = transform.position = m_Hit.point;
			}
			m_ShockWavePS.Play();
			// Only enemies listed on this one tile are tested.
			m_CurrentTile = m_Hit.collider.transform.GetComponent<Tile>();
			foreach (EnemyBase _Enemy in m_CurrentTile.m_EnemiesOnTile)
			{
				Vector3 _Distance = m_MyPosition - _Enemy.transform.position;
				if (_Distance.sqrMagnitude < m_Range && _Enemy.m_IsEnemyAlive)
				{
					_Enemy.m_DeathType = DeathTypes.Explosion;
					GameStatistics.KillByExplosion++;
					GameStatistics.KillByFireCount++;
					GameStatistics.m_KilledEnemies[(byte)_Enemy.m_EnemySubType]++;
					GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[(byte)_Enemy.m_EnemySubType]++;
					GameStatistics.KillAfterDamageTaken++;
					GameStatistics.m_TimeAfterLastKill = 0;
					GameStatistics.AddNewKillScore();

					_Enemy.transform.GetComponent<CollisionAvoidance>().ActivateDeadState();
					// Called once for each enemy killed, so the drain stacks.
					Drain();
				}
			}
		}
	}

	void Update()
	{
		// Checked every frame; once this system has no live particles the explosion goes back to
		// the pool.
		if (!m_LongestLifeTimePS.IsAlive())
		{
			ObjectPool.AddIdleExposion(this);
		}
	}

	private void Drain()
	{
		// Only the first special ability slot is checked.
		if(GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.BloodDrain)
		{
			GlobalVariables.m_Runner.Health += GlobalVariables.m_CurrentWeaponData.m_BloodDrainValue;
		}
		else if(GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.ManaDrain)
		{
			GlobalVariables.m_Runner.Mana += GlobalVariables.m_CurrentWeaponData.m_ManaDrainValue;
		}
	}

	public void ClearAllPSParticles()
	{
		m_ShockWavePS.Stop();
		m_ShockWavePS.Clear();

		m_DustPS.Stop();
		m_DustPS.Clear();

		m_SmokePS.Stop();
		m_SmokePS.Clear();

		m_FlarePS.Stop();
		m_FlarePS.Clear();

		m_LightDustPS.Stop();
		m_LightDustPS.Clear();
	}
}
