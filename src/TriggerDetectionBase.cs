/*
 * Melee hit detection for an enemy. When a sword-layer collider enters the trigger during the
 * player's attack swing, it plays the weapon's hit and blood sounds. It then picks the enemy blood
 * node closest to the weapon edge and kills the enemy. The kill path records statistics, applies
 * the weapon's drain ability and moves the parent StateManager to Dead. Player components are
 * fetched lazily from the global player transform, and BloodSplash spawns pooled blood effects at
 * the chosen node.
 */
using UnityEngine;

public class TriggerDetectionBase: MonoBehaviour{
	public EnemyBase m_EnemyBase;
	public StateManager m_StateManager;
	public Runner m_Runner;
	public AttackBase m_AttackBase;
	public PlayerInputs m_PlayerInputs;
	/// <summary>
	/// Layer number compared with the colliding object's layer in OnTriggerEnter.
	/// </summary>
	public int m_PlayerSwordLayer;
    /// <summary>
    /// Set by the nearest-node searches and read by BloodSplash.
    /// </summary>
    public Transform m_BloodEmitterNode;
    private BloodEmitter m_BloodEmitter;
    private Transform m_BloodEmitterTransform;
    private Transform m_BloodDecalSphere1;
    private Transform m_BloodDecalSphere2;
    public SoundFx m_BloodSound;
    public SoundFx m_HitSound;
    private float m_RotateAngle = 50;

    public void Awake() {
    }

    public virtual void Start() {
        // Both come from the parent object, so this component must sit on a child of the enemy.
        m_StateManager = transform.parent.GetComponent<StateManager>();
        m_EnemyBase = transform.parent.GetComponent<EnemyBase>();
        GetHitAndBloodSound();
    }

    /// <summary>
    /// Only sword and axe are handled; any other melee weapon type leaves both sounds as they were.
    /// </summary>
    public void GetHitAndBloodSound() {
        if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Sword) {
            m_HitSound = GlobalVariables.m_ItemSelection.m_CreatedSword.GetComponent<WeaponNodes>().m_HitSound;
            m_BloodSound = GlobalVariables.m_ItemSelection.m_CreatedSword.GetComponent<WeaponNodes>().m_BloodSound;
        }
        else if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Axe) {
            m_HitSound = GlobalVariables.m_ItemSelection.m_CreatedAxe.GetComponent<WeaponNodes>().m_HitSound;
            m_BloodSound = GlobalVariables.m_ItemSelection.m_CreatedAxe.GetComponent<WeaponNodes>().m_BloodSound;
        }
    }

    /// <summary>
    /// Called lazily by CheckRunnerState when either reference is missing.
    /// </summary>
    public void GetNeededSceneItems() {
        m_PlayerInputs = GlobalVariables.m_PlayerTransform.GetComponent<PlayerInputs>();
        m_Runner = GlobalVariables.m_PlayerTransform.GetComponent<Runner>();
    }

    public virtual void Update() {

    }

    /// <summary>
    /// Should follow a nearest-node search, since every effect is placed at m_BloodEmitterNode; a
    /// null pooled object is skipped.
    /// </summary>
    public void BloodSplash() {
        if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher || m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior) {
            m_BloodEmitterTransform = ObjectPool.GetIdleRiderBloodEmitter();
        } else {
            m_BloodEmitterTransform = ObjectPool.GetIdleBloodEmitter();
        }

        if(m_BloodEmitterTransform != null) {
            m_BloodEmitterTransform.position = m_BloodEmitterNode.position;
            m_BloodEmitterTransform.rotation = GlobalVariables.m_PlayerTransform.rotation;
            m_BloodEmitter = m_BloodEmitterTransform.GetComponent<BloodEmitter>();
            m_BloodEmitter.m_VirtualParent = m_BloodEmitterNode;
            m_BloodEmitter.StartParticles();
        }

        m_BloodDecalSphere1 = ObjectPool.GetIdleBloodDecalSphere1();
        if(m_BloodDecalSphere1 != null) {
            m_BloodDecalSphere1.position = m_BloodEmitterNode.position;
            m_BloodDecalSphere1.rotation = GlobalVariables.m_PlayerTransform.rotation;
            m_BloodDecalSphere1.Rotate(Vector3.up, Mathf.Deg2Rad * Random.Range(-m_RotateAngle, m_RotateAngle));
        }

        m_BloodDecalSphere2 = ObjectPool.GetIdleBloodDecalSphere2();
        if(m_BloodDecalSphere2 != null) {
            m_BloodDecalSphere2.position = m_BloodEmitterNode.position;
            m_BloodDecalSphere2.rotation = GlobalVariables.m_PlayerTransform.rotation;
            m_BloodDecalSphere2.Rotate(Vector3.up, Mathf.Deg2Rad * Random.Range(-m_RotateAngle, m_RotateAngle));
        }
    }

    /// <summary>
    /// Linear scan using squared distances, which rank nodes the same as real distances without a
    /// square root. Ties keep the earlier node because the test is strict: with squared distances
    /// 4, 1 and 1 to the weapon edge, node 1 wins. An empty array leaves the node and the stored
    /// index unchanged.
    /// </summary>
    public void FindNearestBloodEmitterNode() {
        for(int i = 0; i < m_EnemyBase.m_BloodEmitterNodes.Length; i++) {
            if(i == 0) {
                m_BloodEmitterNode = m_EnemyBase.m_BloodEmitterNodes[i];
                m_EnemyBase.m_CurrentBloodEmitterNode = i;
            }
            else {
                if((m_EnemyBase.m_BloodEmitterNodes[i].position - GlobalVariables.m_MeleeWeaponEdgeTransform.position).sqrMagnitude < (m_BloodEmitterNode.position - GlobalVariables.m_MeleeWeaponEdgeTransform.position).sqrMagnitude) {
                    m_BloodEmitterNode = m_EnemyBase.m_BloodEmitterNodes[i];
                    m_EnemyBase.m_CurrentBloodEmitterNode = i;
                }
            }
        }
    }

    /// <summary>
    /// Same search over the horse nodes; afterwards m_CurrentBloodEmitterNode indexes
    /// m_HorseBloodEmitterNodes, not the rider nodes.
    /// </summary>
    public void FindNearestHorseBloodEmitterNode() {
        for(int i = 0; i < m_EnemyBase.m_HorseBloodEmitterNodes.Length; i++) {
            if(i == 0) {
                m_BloodEmitterNode = m_EnemyBase.m_HorseBloodEmitterNodes[i];
                m_EnemyBase.m_CurrentBloodEmitterNode = i;
            }
            else {
                if((m_EnemyBase.m_HorseBloodEmitterNodes[i].position - GlobalVariables.m_MeleeWeaponEdgeTransform.position).sqrMagnitude < (m_BloodEmitterNode.position - GlobalVariables.m_MeleeWeaponEdgeTransform.position).sqrMagnitude) {
                    m_BloodEmitterNode = m_EnemyBase.m_HorseBloodEmitterNodes[i];
                    m_EnemyBase.m_CurrentBloodEmitterNode = i;
                }
            }
        }
    }

    public virtual void OnTriggerEnter(Collider col) {
        // All four must hold, and thanks to short-circuiting CheckRunnerState only runs after the
        // first three pass. The attack must not already have hit the player, the collider must be
        // on the sword layer, and the enemy must be alive.
        if(!m_AttackBase.m_IsHitThePlayer && col.gameObject.layer == m_PlayerSwordLayer && m_EnemyBase.m_IsEnemyAlive && CheckRunnerState()) {
            // If Start found no hit sound, the weapon sounds are looked up again on this hit.
            if(m_HitSound == null) {
                GetHitAndBloodSound();
            }
            if(m_HitSound != null) {
                m_HitSound.PlayWithoutAnyRestriction();
            }
            // A frozen enemy gets the hit sound but no blood sound.
            if(!m_EnemyBase.m_IsFrozen) {
                if(m_BloodSound != null) {
                    m_BloodSound.PlayWithoutAnyRestriction();
                }
            }
            // The node is chosen before Death, so m_CurrentBloodEmitterNode is already updated
            // when the state changes to Dead.
            FindNearestBloodEmitterNode();
            Death();
        }
    }

    /// <summary>
    /// m_IsEnemyAlive is cleared before anything else, so a second call returns at once and
    /// statistics and drain apply once per kill.
    /// </summary>
    public virtual void Death() {
        if(!m_EnemyBase.m_IsEnemyAlive) {
            return;
        }
        m_EnemyBase.m_IsEnemyAlive = false;
        ExecuteGameStatistics();
        Drain();
        m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
    }

    /// <summary>
    /// Returns true only while player input is enabled and the runner is in AttackLeft or
    /// AttackRight.
    /// </summary>
    public bool CheckRunnerState() {
        if(m_Runner == null || m_PlayerInputs == null) {
            GetNeededSceneItems();
        }
        if(m_PlayerInputs.enabled) {
            if(m_Runner.m_RunnerState == RunnerStates.AttackLeft || m_Runner.m_RunnerState == RunnerStates.AttackRight) {
                return true;
            }
            else {
                return false;
            }
        }
        else {
            return false;
        }
    }

    public void ExecuteGameStatistics() {
        //if enemy is killed once the damage is taken, then decrease the miss count by one
        if(m_EnemyBase.m_HasHeGonePlayerPassedState) {
            GameStatistics.MissCount--;
        }

        // Weapon types other than bow, sword and axe leave m_DeathType unchanged and raise no
        // weapon counter, though the general kill counters below still rise.
        if(GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Bow) {
            m_EnemyBase.m_DeathType = DeathTypes.ByBow;
            GameStatistics.KillByBowCount++;
        }
        else if(GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Sword) {
            m_EnemyBase.m_DeathType = DeathTypes.BySword;
            GameStatistics.KillBySwordCount++;
        }
        else if(GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Axe) {
            m_EnemyBase.m_DeathType = DeathTypes.ByAxe;
            GameStatistics.KillByAxeCount++;
        }

        GameStatistics.KillAfterDamageTaken++;

        GameStatistics.m_TimeAfterLastKill = 0;

        // Both kill tables are indexed by the enemy subtype's enum value, so they need an entry
        // for every subtype.
        GameStatistics.m_KilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
        GameStatistics.AddNewKillScore();
    }

    /// <summary>
    /// Only the first special ability of the current weapon is checked. Blood drain adds to health,
    /// mana drain adds to mana, and anything else does nothing.
    /// </summary>
    public void Drain() {
        if(GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.BloodDrain) {
            GlobalVariables.m_Runner.Health += GlobalVariables.m_CurrentWeaponData.m_BloodDrainValue;
        } else if(GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.ManaDrain) {
            GlobalVariables.m_Runner.Mana += GlobalVariables.m_CurrentWeaponData.m_ManaDrainValue;
        }
    }
}
