/*
 * Builds every gameplay object pool once per run. StartCreating instantiates a fixed number of
 * copies of each prefab at the world origin and passes each one to the matching ObjectPool add
 * method. The work is grouped by kind: enemies, enemy-related items, powerups, rider effects and
 * obstacles. Most groups first call an ObjectPool initializer, then one fill method per prefab
 * runs a counted loop. A static GlobalVariables flag makes any later call return at once, so a
 * second run of Start adds nothing, and shaders are warmed after the pools are filled.
 */
using UnityEngine;

public class AssetCreator : MonoBehaviour
{
	#region Public members
	/// <summary>
	/// Turned on before the synchronous pool build and off right after it, so it is always off once
	/// Start returns, whether or not any pools were built.
	/// </summary>
	public GameObject m_ProgressIndicator;
	#endregion
	
	#region Enemy warrior and related variables
	/// <summary>
	/// Scratch reference reused by every enemy fill loop; it only holds the most recently created
	/// enemy, while each instance is handed to ObjectPool.
	/// </summary>
	private EnemyBase _CreatedEnemy;
	
	/// <summary>
	/// Prefabs assigned in the Inspector; each must carry an EnemyBase component, otherwise
	/// GetComponent returns null and that null is what gets added to the pool.
	/// </summary>
	public GameObject m_InfantryPrefab;
	public GameObject m_ArcherPrefab;
	public GameObject m_TrapperPrefab;
	public GameObject m_HorsemanPrefab;
	public GameObject m_HorseArcherPrefab;
	public GameObject m_MagePrefab;
	public GameObject m_HorseWarriorPrefab;
	
	/// <summary>
	/// Each prefab below is paired with a private scratch field of the component type that its fill
	/// method fetches and pools.
	/// </summary>
	public GameObject m_FireballPrefab;
	private FireBall _CreatedFireball;
	
	public GameObject m_TrapPrefab;
	private Trap _CreatedTrap;
	
	public GameObject m_BloodEmitterPrefab;
	private Transform _CreatedBloodEmitter;
	public GameObject m_HeadBloodEmitterPrefab;
	private Transform _CreatedHeadBloodEmitter;
	/// <summary>
	/// Each blood decal kind has two variants, and each variant goes to its own pool
	/// (AddIdleBloodDecalSphere1/2 and AddIdleBloodDecal1/2), filled by its own loop.
	/// </summary>
	public GameObject m_BloodDecalSphere1Prefab;
	public GameObject m_BloodDecalSphere2Prefab;
	private BloodDecalSphere _CreatedBloodDecalSphere;
	public GameObject m_BloodDecal1Prefab;
	public GameObject m_BloodDecal2Prefab;
	private BloodDecal _CreatedBloodDecal;
	
	public GameObject m_SpearPrefab;
	private FixedTimeArrow _CreatedSpear;
	#endregion
	
	#region Powerup Variables
	/// <summary>
	/// Shared by all five powerup fill methods; every powerup type goes into the single spell pool
	/// through AddIdleSpell.
	/// </summary>
	private SpellBase _CreatedPowerup;
	
	public GameObject m_ShieldPowerup;
	public GameObject m_HealPowerup;
	public GameObject m_FirePowerup;
	public GameObject m_FreezePowerup;
	public GameObject m_LightningPowerup;
	#endregion
	
	#region Weapons and effects variables
	public GameObject m_FireTwisterPrefab;
	private Fire _CreatedFireTwister;
	
	public GameObject m_FreezePrefab;
	private FreezeStorm _CreatedFreeze;
	
	public GameObject m_RiderBloodEmitterPrefab;
	private Transform _CreatedRiderBloodEmitter;
	
	public GameObject m_SwordTrailPrefab;
	public GameObject m_ArrowTrailPrefab;
	private WeaponTrail _CreatedWeaponTrail;
	
	public GameObject m_ArrowPrefab;
	private Arrow _CreatedArrow;
	
	public GameObject m_ExplosionPrefab;
	private Explosion m_CreatedExplosion;
	#endregion
	
	#region Obstacles
	//Single
	public GameObject m_ObstacleHorizontalLong1Prefab;
	public GameObject m_ObstacleHorizontalLong2Prefab;
	public GameObject m_ObstacleHorizontalShort1Prefab;
	public GameObject m_ObstacleHorizontalShort2Prefab;
	public GameObject m_ObstacleVerticalLongPrefab;
	public GameObject m_ObstacleVerticalShortPrefab;
	//Multiple
	public GameObject m_ObstacleLongShortPrefab;
	public GameObject m_ObstacleShortLongPrefab;
	public GameObject m_ObstacleShortShortShortPrefab;
	private Obstacle _CreatedObstacle;
	#endregion
	
	#region Private Counters
	/// <summary>
	/// Every pooled instance is spawned at the world origin with identity rotation.
	/// </summary>
	private Vector3 _InitializePosition = Vector3.zero;
	
	/// <summary>
	/// Copies per enemy type: 7 types × 5 gives 35 enemies in total.
	/// </summary>
	private int _EnemyCountInPool = 5;
	/// <summary>
	/// Copies per enemy-related prefab; the two-variant blood pools get 10 of each variant, so 20
	/// spheres and 20 decals.
	/// </summary>
	private int _EnemyReleatedItemCountInPool = 10;
	
	/// <summary>
	/// Two copies per powerup type, so the 5 types give 10 spells in the shared pool.
	/// </summary>
	private int _PowerupCountInPool = 2;
	
	/// <summary>
	/// Used for rider blood and explosions (10 each), and doubled for arrows and arrow trails (20
	/// each).
	/// </summary>
	private int _RiderReleatedItemCountInPool = 10;
	/// <summary>
	/// Copies of each player spell effect: 2 fire twisters and 2 freeze storms.
	/// </summary>
	private int _PlayerSpellEffectsCountInPool = 2;
	
	/// <summary>
	/// Six single obstacle prefabs × 10 gives 60, plus 3 multiple prefabs × 2 gives 6, for 66
	/// obstacles in one pool.
	/// </summary>
	private int _ObstacleCountInPool = 10;
	private int _MultipleObstacleCountInPool = 2;
	#endregion

	public void Start()
	{
		m_ProgressIndicator.SetActive(true);
		StartCreating();
		m_ProgressIndicator.SetActive(false);
	}
	
	public void StartCreating()
	{
		// Keeps pools from being filled more than once while the static flag stays set; a repeat
		// call returns before instantiating anything.
		if(GlobalVariables.m_AssetPoolsCreated)
			return;
		// Enemy pools are filled first; each group method calls its own ObjectPool initializer,
		// except RiderReleatedItemPools, which only adds.
		EnemyPools();
		EnemyReleatedItemPools();
		PowerupPools();
		RiderReleatedItemPools();
		ObstaclePools();
		
		// Set only after every group has finished, so an exception during filling leaves the flag
		// false and a later call would run every group again.
		GlobalVariables.m_AssetPoolsCreated = true;
		
		// Unity's Shader.WarmupAllShaders prepares the loaded shader variants up front, so that
		// cost falls in this loading step rather than in the first frame an effect appears.
		Shader.WarmupAllShaders();
	}
	
	#region Enemy warrior and related methods
	/// <summary>
	/// Initializes the enemy pools before filling them; all seven enemy types go through the same
	/// AddIdleEnemy call.
	/// </summary>
	private void EnemyPools()
	{
		ObjectPool.InitializeEnemyPools();
		
		FillInfantryPool();
		FillArcherPool();
		FillTrapperPool();
		FillHorsemanPool();
		FillHorseArcherPool();
		FillMagePool();
		FillHorseWarriorPoll();
	}
	
	private void FillInfantryPool()
	{
		// Pattern shared by every fill loop: instantiate at _InitializePosition, cast the returned
		// Object to GameObject, fetch the component and pass it to the pool.
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_InfantryPrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	
	private void FillArcherPool()
	{
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_ArcherPrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	
	private void FillTrapperPool()
	{
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_TrapperPrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	
	private void FillHorsemanPool()
	{
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_HorsemanPrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	
	private void FillHorseArcherPool()
	{
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_HorseArcherPrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	
	private void FillMagePool()
	{
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_MagePrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	
	private void FillHorseWarriorPoll()
	{
		for (int count=0;count<_EnemyCountInPool;count++) {
			_CreatedEnemy = ((GameObject)Instantiate(m_HorseWarriorPrefab, _InitializePosition, Quaternion.identity)).GetComponent<EnemyBase>();
			ObjectPool.AddIdleEnemy(_CreatedEnemy);
		}
	}
	#endregion
	
	#region Enemy related items and methods
	/// <summary>
	/// Calls InitializeOtherPools before adding fireballs, traps, blood effects and spears.
	/// </summary>
	private void EnemyReleatedItemPools()
	{
		ObjectPool.InitializeOtherPools();
		FillFireballPool();
		FillTrapPool();
		FillBloodEmitterPool();
		FillHeadBloodEmitterPool();
		FillBloodDecalSpherePool();
		FillBloodDecalPool();
		FillSpearPool();
	}
	
	private void FillFireballPool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedFireball = ((GameObject)Instantiate(m_FireballPrefab, _InitializePosition, Quaternion.identity)).GetComponent<FireBall>();
			ObjectPool.AddIdleFireBall(_CreatedFireball);
		}
	}
	
	private void FillTrapPool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedTrap = ((GameObject)Instantiate(m_TrapPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Trap>();
			ObjectPool.AddIdleTrap(_CreatedTrap);
		}
	}
	
	private void FillBloodEmitterPool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			// Blood emitters are pooled as their Transform rather than as a script component, so
			// there is no component lookup here that could return null.
			_CreatedBloodEmitter = ((GameObject)Instantiate(m_BloodEmitterPrefab, _InitializePosition, Quaternion.identity)).transform;
			ObjectPool.AddIdleBloodEmitter(_CreatedBloodEmitter);
		}
	}
	
	private void FillHeadBloodEmitterPool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedHeadBloodEmitter = ((GameObject)Instantiate(m_HeadBloodEmitterPrefab, _InitializePosition, Quaternion.identity)).transform;
			ObjectPool.AddIdleHeadBloodEmitter(_CreatedHeadBloodEmitter);
		}
	}
	
	private void FillBloodDecalSpherePool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedBloodDecalSphere = ((GameObject)Instantiate(m_BloodDecalSphere1Prefab, _InitializePosition, Quaternion.identity)).GetComponent<BloodDecalSphere>();
			ObjectPool.AddIdleBloodDecalSphere1(_CreatedBloodDecalSphere);
		}
		
		// The second loop fills the second variant's pool with another 10 copies and does not
		// depend on the first loop.
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedBloodDecalSphere = ((GameObject)Instantiate(m_BloodDecalSphere2Prefab, _InitializePosition, Quaternion.identity)).GetComponent<BloodDecalSphere>();
			ObjectPool.AddIdleBloodDecalSphere2(_CreatedBloodDecalSphere);
		}
	}
	
	private void FillBloodDecalPool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedBloodDecal = ((GameObject)Instantiate(m_BloodDecal1Prefab, _InitializePosition, Quaternion.identity)).GetComponent<BloodDecal>();
			ObjectPool.AddIdleBloodDecal1(_CreatedBloodDecal);
		}
		
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedBloodDecal = ((GameObject)Instantiate(m_BloodDecal2Prefab, _InitializePosition, Quaternion.identity)).GetComponent<BloodDecal>();
			ObjectPool.AddIdleBloodDecal2(_CreatedBloodDecal);
		}
	}
	
	private void FillSpearPool()
	{
		for (int count=0;count<_EnemyReleatedItemCountInPool;count++) {
			_CreatedSpear = ((GameObject)Instantiate(m_SpearPrefab, _InitializePosition, Quaternion.identity)).GetComponent<FixedTimeArrow>();
			ObjectPool.AddIdleSpear(_CreatedSpear);
		}
	}
	#endregion
	
	#region Powerup methods
	/// <summary>
	/// Five powerup kinds × _PowerupCountInPool copies, all added to the one spell pool after
	/// InitializeSpellPools.
	/// </summary>
	private void PowerupPools()
	{
		ObjectPool.InitializeSpellPools();
		FillShieldPowerupPool();
		FillHealPoweupPool();
		FillFirePowerupPool();
		FillFreezePowerupPool();
		FillLightningPowerupPool();
	}
	
	private void FillShieldPowerupPool()
	{
		for (int count=0;count<_PowerupCountInPool;count++) {
			_CreatedPowerup = ((GameObject)Instantiate(m_ShieldPowerup, _InitializePosition, Quaternion.identity)).GetComponent<SpellBase>();
			ObjectPool.AddIdleSpell(_CreatedPowerup);
		}
	}
	
	private void FillHealPoweupPool()
	{
		for (int count=0;count<_PowerupCountInPool;count++) {
			_CreatedPowerup = ((GameObject)Instantiate(m_HealPowerup, _InitializePosition, Quaternion.identity)).GetComponent<SpellBase>();
			ObjectPool.AddIdleSpell(_CreatedPowerup);
		}
	}
	
	private void FillFirePowerupPool()
	{
		for (int count=0;count<_PowerupCountInPool;count++) {
			_CreatedPowerup = ((GameObject)Instantiate(m_FirePowerup, _InitializePosition, Quaternion.identity)).GetComponent<SpellBase>();
			ObjectPool.AddIdleSpell(_CreatedPowerup);
		}
	}
	
	private void FillFreezePowerupPool()
	{
		for (int count=0;count<_PowerupCountInPool;count++) {
			_CreatedPowerup = ((GameObject)Instantiate(m_FreezePowerup, _InitializePosition, Quaternion.identity)).GetComponent<SpellBase>();
			ObjectPool.AddIdleSpell(_CreatedPowerup);
		}
	}
	
	private void FillLightningPowerupPool()
	{
		for (int count=0;count<_PowerupCountInPool;count++) {
			_CreatedPowerup = ((GameObject)Instantiate(m_LightningPowerup, _InitializePosition, Quaternion.identity)).GetComponent<SpellBase>();
			ObjectPool.AddIdleSpell(_CreatedPowerup);	
		}
	}
	#endregion
	
	#region  Weapon and effect methods
	/// <summary>
	/// Unlike the other groups, this one calls no ObjectPool initializer before adding.
	/// </summary>
	private void RiderReleatedItemPools()
	{
		FillFireTwisterPool();
		FillFreezePool();
		FillRiderBloodPool();
		FillWeaponTrailPools();
		FillArrowPool();
		FillExplosionPool();
	}
	
	private void FillFireTwisterPool()
	{
		// Uses _PlayerSpellEffectsCountInPool (2), not the rider count, so the fire twister pool
		// starts with two instances.
		for (int count=0;count<_PlayerSpellEffectsCountInPool;count++) {
			_CreatedFireTwister = ((GameObject)Instantiate(m_FireTwisterPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Fire>();
			ObjectPool.AddIdleFire(_CreatedFireTwister);
	}
}
	
	private void FillFreezePool()
	{
		for (int count=0;count<_PlayerSpellEffectsCountInPool;count++) {
			_CreatedFreeze = ((GameObject)Instantiate(m_FreezePrefab, _InitializePosition, Quaternion.identity)).GetComponent<FreezeStorm>();
			ObjectPool.AddIdleFreezeStorm(_CreatedFreeze);
		}
	}
	
	private void FillRiderBloodPool()
	{
		for (int count=0;count<_RiderReleatedItemCountInPool;count++) {
			_CreatedRiderBloodEmitter = ((GameObject)Instantiate(m_RiderBloodEmitterPrefab, _InitializePosition, Quaternion.identity)).transform;
			ObjectPool.AddIdleRiderBloodEmitter(_CreatedRiderBloodEmitter);
		}
	}
	
	private void FillWeaponTrailPools()
	{
		// Doubles the rider count: 10 × 2 gives 20 arrow trails, the same as the 20 arrows from
		// FillArrowPool.
		for (int count=0;count<_RiderReleatedItemCountInPool*2;count++) {
			_CreatedWeaponTrail = ((GameObject)Instantiate(m_ArrowTrailPrefab, _InitializePosition, Quaternion.identity)).GetComponent<WeaponTrail>();
			ObjectPool.AddIdleArrowTrail(_CreatedWeaponTrail);
		}
	}
	
	private void FillArrowPool()
	{
		for (int count=0;count<_RiderReleatedItemCountInPool*2;count++) {
			_CreatedArrow = ((GameObject)Instantiate(m_ArrowPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Arrow>();
			ObjectPool.AddIdleArrow(_CreatedArrow);
		}
	}
	
	private void FillExplosionPool()
	{
		for(int count=0;count<_RiderReleatedItemCountInPool;count++)
		{
			m_CreatedExplosion = ((GameObject)Instantiate(m_ExplosionPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Explosion>();
			// Explosions use the rider count, so 10 copies are made.
			ObjectPool.AddIdleExposion(m_CreatedExplosion);
		}
	}
	#endregion
	
	#region Obstacle methods
	/// <summary>
	/// Initializes the obstacle pools, then puts every obstacle prefab into one shared pool through
	/// AddIdleObstacle.
	/// </summary>
	private void ObstaclePools()
	{
		ObjectPool.InitializeObstaclePools();
		FillObstaclePools();
	}
	
	private void FillObstaclePools()
	{
		// Single obstacles: six loops of _ObstacleCountInPool (10) each.
		for(int count=0;count<_ObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleHorizontalLong1Prefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}

		for(int count=0;count<_ObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleHorizontalLong2Prefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
		
		for(int count=0;count<_ObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleHorizontalShort1Prefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
		
		for(int count=0;count<_ObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleHorizontalShort2Prefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
		
		for(int count=0;count<_ObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleVerticalLongPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
	
		for(int count=0;count<_ObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleVerticalShortPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
		
		// Multiple obstacles: three loops of _MultipleObstacleCountInPool (2) each, added to the
		// same pool as the single ones.
		for(int count=0;count<_MultipleObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleLongShortPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
		
		for(int count=0;count<_MultipleObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleShortLongPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
		
		for(int count=0;count<_MultipleObstacleCountInPool;count++)
		{
			_CreatedObstacle = ((GameObject)Instantiate(m_ObstacleShortShortShortPrefab, _InitializePosition, Quaternion.identity)).GetComponent<Obstacle>();
			ObjectPool.AddIdleObstacle(_CreatedObstacle);
		}
	}
	#endregion
}
