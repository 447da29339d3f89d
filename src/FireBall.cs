using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled projectile. It flies for m_FlightTime toward a road point ahead of the runner, then
/// becomes a firewall until m_TotalLifeTime and returns to the pool after m_PoolingTime more
/// seconds.
/// </summary>
public class FireBall : MonoBehaviour 
{
	private Transform		MY_TRANSFORM;
	private Vector3 		m_PlayerPosition;
	/// <summary>
	/// Doubles the flight time when projecting the runner ahead, so the landing point is further up
	/// the road than a straight speed-times-time estimate.
	/// </summary>
	private float			m_FlightTimeCorrectionFactor				 = 2f;
	public  float			m_DistanceSqrFromPlayer;
	private float			m_DistanceFromPlayerToTargetPosition;
	private float			m_DistanceFromMeToTargetPosition;
	public  float			m_ShootingDistanceMax;
	public  float			m_ShootingDistanceMin;
	public  float			m_DistanceRatio;
	public 	float			m_FlightTime;
	public 	float			m_FlightTimeMax;
	public 	float			m_FlightTimeMin;
	public 	float			m_PlayerSpeedCorrectionFactor;
	public 	float			m_AimAngle;
	public 	float			m_AimAngleMax;
	public 	float			m_AimAngleMin;
	public 	float			m_Speed;
	public 	float			m_RotationSpeed;
	public 	float			m_RotationSpeedFactor;
	private Quaternion		m_ActualRotation;
	private Quaternion		m_TargetRotation;
	private Vector3			m_TargetPosition;
	private Vector3			m_TargetPositionShiftVector;
	public 	Vector3			m_PlayerTargetPosition;
	public 	WayPoint		m_TargetWP;
	public 	Transform		m_TargetWPTransform;
	public 	int				m_WPCountFromPlayer;
	public 	string			m_MageTargetWPName;
	private	string			m_MageTargetWPLastLetter;
	private	string			m_PlayerTargetWPLastLetter;
	/// <summary>
	/// Compared against a squared distance, so two targets closer than 2.5 units count as
	/// overlapping.
	/// </summary>
	private float			m_FireBallDiameter							= 6.25f;
	/// <summary>
	/// Road length assumed per waypoint step. It is used to turn a distance into a waypoint count.
	/// </summary>
	private float			m_DistanceBetweenTwoWP						= 8.5f;

	// FireBall stuffes.
	public 	float			m_PositionPercentage;
	public 	ParticleSystem 	m_FireBallParticleSystem;
	public 	ParticleSystem 	m_FireWallParticleSystem;
	public 	ParticleSystem 	m_SparksParticleSystem;
	public 	ParticleSystem 	m_SmokeParticleSystem;
	private bool 			m_IsFireWallActivated;
	public 	float 			m_ElapsedLifeTime;
	private	float 			m_TotalLifeTime								= 10f;
	public 	bool 			m_IsPoolingStarted;
	private	float 			m_PoolingTime								= 1f;
	public 	float 			m_FireSpeedFactor;
	public 	float 			m_AvoidDistance;
	private bool 			m_IsAttackComplete;
	public 	int 			m_DamageAmount;
	public 	float 			m_FireBallRadius							= 1.6f;
	private Vector3			m_RaycastAdjustmentVector					= new Vector3(0f, 2f, 0f);
	public 	Transform 		m_FireWallTransform;
	private Vector3 		m_FireWallTransformCenter;
	private EnemyBase[] 	m_DeletedEnemiesArray;
	/// <summary>
	/// Layer mask 256 is bit 8, which is the same tile layer that BloodDecalSphere checks by index.
	/// </summary>
	private LayerMask		m_TileLayerMask								= 256;
	private RaycastHit		m_HitInfo;
	private float			m_RayLength									= 50f;
	public 	SoundFx			m_FireballSound;
	public 	SoundFx			m_FireWallSound;

	private void Awake()
	{
		MY_TRANSFORM = transform;

		// Set this object as non-destroyable so it will work as a pool item after scene load.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Must be called after m_MageTargetWPName is set, because SetTargetPosition reads its last
	/// letter.
	/// </summary>
	public void PrepareForActivating()
	{
		// Reset/clear the particle systems which will be using.
		m_FireBallParticleSystem.Stop();
		m_FireBallParticleSystem.Clear();
		m_FireWallParticleSystem.Stop();
		m_FireWallParticleSystem.Clear();
		m_SparksParticleSystem.Stop();
		m_SparksParticleSystem.Clear();
		m_SmokeParticleSystem.Stop();
		m_SmokeParticleSystem.Clear();

		MY_TRANSFORM.GetComponent<MeshRenderer>().enabled = true;

		// Play the fireball sound and particles.
		m_FireballSound.Play();
		m_FireBallParticleSystem.Play();

		// Prepare default/initialize values.
		m_IsPoolingStarted 		= false;
		m_IsAttackComplete 		= false;
		m_DistanceSqrFromPlayer = 0;
		m_ElapsedLifeTime 		= 0;
		m_IsFireWallActivated 	= false;

		// Calculate the fireball aim values..
		SetAimParameter();
		// Faces the target, then pitches by m_AimAngle around its right axis so that the flight
		// starts on an arc. Update's Lerp then bends it back toward the target.
		MY_TRANSFORM.LookAt(m_TargetPosition);
		MY_TRANSFORM.Rotate(MY_TRANSFORM.right, m_AimAngle, Space.World);
	}

	private void Update()
	{
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
		{
			SelfPooling();
		}

		// As written, this return happens only in the MissionResult state. Every other state
		// advances the timer.
		if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.PlayerDeath && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MissionResult)
		{
			return;
		}
		// Scaled by the global speed factor, so flight, firewall and lifetime all slow or speed up
		// with the game.
		m_ElapsedLifeTime += Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor;

		// Check for if the fireball has reached to its target.
		if (m_ElapsedLifeTime > m_FlightTime)
		{
			// Activate the firewall.
			if (!m_IsFireWallActivated)
			{
				// Find the floor point where the fireball hits to floor and place the firewall particle there.
				// If nothing on the tile layer lies within 50 units below, the firewall stays where
				// the fireball is.
				if (Physics.Raycast(MY_TRANSFORM.position + m_RaycastAdjustmentVector, Vector3.down, out m_HitInfo, m_RayLength, m_TileLayerMask))
				{
					MY_TRANSFORM.position = m_HitInfo.point;
				}

				// Hide the fireball by inactivating the mesh renderer and stoping the particle.
				MY_TRANSFORM.GetComponent<MeshRenderer>().enabled = false;
				m_FireBallParticleSystem.Stop();
				m_FireBallParticleSystem.Clear();
				
				// Play the firewall and smoke particles.
				m_FireWallSound.Play();
				m_FireWallParticleSystem.Play();
				m_SmokeParticleSystem.Play();
				m_IsFireWallActivated 		 = true;

				// Set the firewall transform center which is using for determining if the runner is in the radius.
				m_FireWallTransformCenter = m_FireWallTransform.position;
			}
			
			// Check for if the firewall is still alive.
			else if (m_ElapsedLifeTime < m_TotalLifeTime)
			{
				// Prepare the huge fire effect by increasing the firewall playbackspeed.
				if (m_FireWallParticleSystem.playbackSpeed != m_FireSpeedFactor)
				{
					// Assigned only when the value differs, so the playback speed is not written
					// again on every frame of the firewall phase.
					m_FireWallParticleSystem.playbackSpeed = m_FireSpeedFactor;
				}
			}
			
			// Firewall alive time is finished, start the pooling to inactive the fireball.
			else if (m_ElapsedLifeTime >= m_TotalLifeTime && !m_IsPoolingStarted)
			{
				// Clear and stop the particle effects which are using firewall.
				m_FireBallParticleSystem.Stop();
				m_FireBallParticleSystem.Clear();
				m_FireWallParticleSystem.Stop();
				m_FireWallParticleSystem.Clear();
				m_SparksParticleSystem.Clear();
				m_SparksParticleSystem.Stop();
				m_SmokeParticleSystem.Stop();
				m_SmokeParticleSystem.Clear();

				// Back to default values.
				m_FireBallParticleSystem.playbackSpeed = 1;
				// Set before starting the coroutine, so this branch runs only once and only one
				// StartPooling runs per life.
				m_IsPoolingStarted  = true;

				StartCoroutine(StartPooling());
			}

			// Check for the radius area to damage the runner.
			CheckObjectsInReach();
		}
		else
		{
			// Check for if firewall particle is playing. 
			if (m_FireWallParticleSystem.isPlaying)
			{
				m_FireWallParticleSystem.Stop();
				m_FireWallParticleSystem.Clear();
			}

			// Keep the rotation because we are using LookAt for aiming. Otherwise the fireball faces always to camera.
			m_ActualRotation = MY_TRANSFORM.rotation;
			transform.LookAt(m_TargetPosition);
			m_TargetRotation = MY_TRANSFORM.rotation;
			MY_TRANSFORM.rotation = m_ActualRotation;

			// Smoothly turn to the target and translate towards.
			MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_RotationSpeed);
			transform.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_Speed);
		}
	}

	private void SelfPooling()
	{
		StopSounds();
		ObjectPool.AddIdleFireBall(this);
	}

	private void SetAimParameter()
	{
		//store position percentage on the road, so the fireball can target on behind of this percentage.
		//this system will be at the same position percentage with the player.
		m_PositionPercentage			= GlobalVariables.m_PlayerController.m_PositionOnRoadWith;

		// Calculate the player target position.
		m_DistanceSqrFromPlayer 		= Vector3.SqrMagnitude(MY_TRANSFORM.position - GlobalVariables.m_PlayerTransform.position);
		// The min and max arguments are swapped, so the ratio is 0 at the maximum distance and 1
		// at the minimum. Closer shots get the shorter flight time and the lower aim angle. The
		// distance is squared, so the Max and Min limits are squared distances too.
		m_DistanceRatio 				= Mathf.InverseLerp(m_ShootingDistanceMax, m_ShootingDistanceMin, m_DistanceSqrFromPlayer);
		m_FlightTime 					= Mathf.Lerp(m_FlightTimeMax, m_FlightTimeMin, m_DistanceRatio);
		// Example: flight 1 s, correction 2, speed 10, factor 0.5 gives a point 10 units ahead of
		// the runner.
		m_PlayerTargetPosition 			= GlobalVariables.m_PlayerTransform.position + GlobalVariables.m_PlayerTransform.forward * (m_FlightTime * m_FlightTimeCorrectionFactor * GlobalVariables.m_PlayerController.m_PlayerSpeed * m_PlayerSpeedCorrectionFactor);

		// Calculate the distance from the player to the target WP
		m_DistanceFromPlayerToTargetPosition 	= Vector3.Distance(GlobalVariables.m_PlayerTransform.position, m_PlayerTargetPosition);

		// Calculate how many WP is between the player target position and the player.
		m_WPCountFromPlayer 					= Mathf.CeilToInt(m_DistanceFromPlayerToTargetPosition / m_DistanceBetweenTwoWP);

		// Set the target WP and target position.
		SetTargetPosition();

		// Calculate the necessary velocity and calculated time.
		m_DistanceFromMeToTargetPosition 		= Vector3.Distance(m_TargetPosition, MY_TRANSFORM.position);
		// The speed is chosen so that the straight-line distance is covered in exactly
		// m_FlightTime. The curved start makes the real path a little longer.
		m_Speed									= m_DistanceFromMeToTargetPosition / m_FlightTime;
		m_RotationSpeed							= m_Speed * m_RotationSpeedFactor;
		m_AimAngle 								= Mathf.Lerp(m_AimAngleMax, m_AimAngleMin, m_DistanceRatio);
    }

	private void SetTargetPosition()
	{
		// The last character of the waypoint name marks the lane, "L" or "R". The name must not be
		// empty.
		m_MageTargetWPLastLetter = m_MageTargetWPName.Substring(m_MageTargetWPName.Length-1, 1);

		// Search the player target WP.
		if (GlobalVariables.m_PlayerController.m_NextWayPoints[1] != null)
		{
			if (m_MageTargetWPLastLetter == "R")
			{
				m_TargetWP = GlobalVariables.m_PlayerController.m_NextWayPoints[1];
			}
			else
			{
				m_TargetWP = GlobalVariables.m_PlayerController.m_NextWayPoints[0];
			}
		}
		else
		{
			m_TargetWP = GlobalVariables.m_PlayerController.m_NextWayPoints[0];
		}          
		//by the distance from player to target position, search the target WP on road up to this distance.
		for (int i = 0; i < m_WPCountFromPlayer; i++)
		{
			// At forks, the walk follows the same side as the mage's waypoint.
			if (m_TargetWP.m_NextWayPoints.Length== 1)
			{
				m_TargetWP = m_TargetWP.m_NextWayPointScripts[0];
			}
			else
			{
				if (m_MageTargetWPLastLetter == "R")
				{
					m_TargetWP					 = m_TargetWP.m_NextWayPointScripts[1];
				}
				else
				{
					m_TargetWP					 = m_TargetWP.m_NextWayPointScripts[0];
				}

			}
		}

		m_TargetWPTransform																= m_TargetWP.transform;

		m_PlayerTargetWPLastLetter														= m_TargetWPTransform.name.Substring(m_TargetWPTransform.name.Length-1, 1);
		if (m_PlayerTargetWPLastLetter == "L" || m_PlayerTargetWPLastLetter == "R")
		{
			if (m_MageTargetWPLastLetter == "L" || m_MageTargetWPLastLetter == "R")
			{
				// When the runner's target is on the opposite fork from the mage, the shot is
				// cancelled and the fireball is pooled. m_TargetPosition keeps its old value in
				// that case.
				if (m_PlayerTargetWPLastLetter != m_MageTargetWPLastLetter)
				{
					m_FireBallParticleSystem.Clear();
					m_FireWallParticleSystem.Clear();
					ObjectPool.AddIdleFireBall(this);
					return;
				}
			}
		}

		//target position on the road with an example offset.
		m_TargetPosition																= m_TargetWPTransform.right;
		// m_PositionPercentage spans the half road width on each side of the centre line. For
		// example, 0.5 on a road 8 wide gives 2 units to the right.
		m_TargetPosition 															   *= m_PositionPercentage * m_TargetWP.m_RoadWith * 0.5f;

		//shift the target position little forward.
		m_TargetPositionShiftVector														= m_TargetWP.transform.forward * 2;
		m_TargetPositionShiftVector.y													= 0f;
		if (m_TargetWP.m_NextWayPoints.Length == 1)
		{
			// On a downhill stretch the target is lowered by half the drop to the next waypoint,
			// so it stays near the road surface.
			if (m_TargetWP.m_NextWayPoints[0].position.y - m_TargetWPTransform.position.y < 0f)
			{
				m_TargetPositionShiftVector.y											= (m_TargetWP.m_NextWayPoints[0].position.y - m_TargetWPTransform.position.y) * 0.5f;
			}
		}
		m_TargetPosition														       += m_TargetPositionShiftVector;
		m_TargetPosition																+= m_TargetWP.transform.position;
		CheckAnotherFireBallsOnTargetPosition();
	}

	private void CheckAnotherFireBallsOnTargetPosition()
	{
		foreach (FireBall current in ObjectPool.m_ActiveFireBalls)
		{
			if (current != this)
			{
				if (current.m_TargetWP == m_TargetWP)
				{
					// If another active fireball aims within 2.5 units on the same waypoint, this
					// one moves to the other side. The shift is the radius squared, 1.6 × 1.6 =
					// 2.56 units. Only the first overlap found is resolved.
					if (Vector3.SqrMagnitude(current.m_TargetPosition - m_TargetPosition) < m_FireBallDiameter)
					{
						if (current.m_PositionPercentage > 0f)
						{
							m_TargetPosition														       += -m_TargetWPTransform.right * m_FireBallRadius * m_FireBallRadius;
						}
						else
						{
							m_TargetPosition														       += m_TargetWPTransform.right * m_FireBallRadius * m_FireBallRadius;
						}
						break;
					}
				}
			}
		}
	}

	private void CheckObjectsInReach()
	{
		m_PlayerPosition = GlobalVariables.m_PlayerTransform.position;
		// Height is flattened, so only horizontal distance counts.
		m_PlayerPosition.y = m_FireWallTransformCenter.y;
		// A squared distance is compared with an unsquared radius, so the hit range is sqrt(1.6),
		// about 1.26 units.
		if (Vector3.SqrMagnitude(m_PlayerPosition - m_FireWallTransformCenter) <= m_FireBallRadius)
		{
			// Damage only runner.
			if (m_IsAttackComplete != true)
			{
				// This flag is set before the damage is applied.
				GlobalVariables.m_IsDamageToHorse = true;
				GlobalVariables.m_Runner.ApplyFireDamage(m_DamageAmount, MY_TRANSFORM);
				m_IsAttackComplete			 	  = true;
			}
		}
	}

	private IEnumerator StartPooling()
	{
		yield return new WaitForSeconds(m_PoolingTime);
		m_FireBallParticleSystem.Clear();
		m_FireWallParticleSystem.Clear();
		StopSounds();
		ObjectPool.AddIdleFireBall(this);
	}

	private void StopSounds()
	{

		m_FireballSound.Stop();
		m_FireWallSound.Stop();
	}

	// Called after all gameobjects have been prepared/instantiated for the objects have to have first initial particle values.
	public void InitializeAtSpawn()
	{
		m_FireBallParticleSystem.Play();
		m_FireWallParticleSystem.Play();
		m_SparksParticleSystem.Play();
		m_SmokeParticleSystem.Play();
	}

	// Called after all gameobjects have been prepared/instantiated for the objects have to have first initial particle values.
	public void ResetAtSpawn()
	{
		m_FireBallParticleSystem.Stop();
		m_FireBallParticleSystem.Clear();
		m_FireWallParticleSystem.Stop();
		m_FireWallParticleSystem.Clear();
		m_SparksParticleSystem.Stop();
		m_SparksParticleSystem.Clear();
		m_SmokeParticleSystem.Stop();
		m_SmokeParticleSystem.Clear();
	}
}
