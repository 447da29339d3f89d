/*
 * Drives the player rider: health, mana, spells, sword or axe swings shaped by the touch
 * direction, bow shots aimed by screen raycasts, weapon swaps, and reactions to hits and fire.
 * Input methods such as DrawWeapon, MeleeAttack, RangeAttackRaycast, ActivateSpell and
 * ChangeWeapon set m_RunnerState and flags. Update works only in the Continue, StartAnimation and
 * Tutorial game states, and it replays queued actions once the rider is Idle again. A swing runs
 * DrawWeapon then MeleeAttack; MeleeAttack starts ReturnIdleAfter, which calls ReturnIdle, and
 * Update sets Idle once the fade length has passed. Bow input fills m_Hit or a queued second hit,
 * RangedAttack starts the shot, ThrowArrow aims the bow pose, and AfterRangedAttack reopens
 * m_CanShootNewArrow after a cooldown. Much state is shared through GlobalVariables, including
 * tutorial progress flags, the selected gear, time scale and the game state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects m_SmallFires, m_SpellExecutionBases (indices 0 and 4 are read directly) and the knight's
/// Animation with every named clip to be assigned before Start runs.
/// </summary>
public class Runner : MonoBehaviour
{
    public SpellBase m_TakenSpellBase;
    public SpellData m_TakenSpellData;

    /// <summary>
    /// The setter caps the value at m_RunnerMaxMana but sets no lower bound. The cap makes m_Mana
    /// land exactly on m_RunnerMaxMana, which the mana-paid path of ActivateSpell needs. Reset,
    /// Update and ActivateSpell bypass the setter and use m_Mana directly.
    /// </summary>
    public float Mana
    {
        get
        {
            return m_Mana;
        }
        set
        {
            if (value > m_RunnerMaxMana)
            {
                m_Mana = m_RunnerMaxMana;
            }
            else
            {
                m_Mana = value;
            }
        }
    }
    /// <summary>
    /// Starts at 0 and is emptied again by Reset and by casting the selected spell.
    /// </summary>
    private float m_Mana;
    public float m_RunnerMaxMana = 100.0f;
    /// <summary>
    /// Mana gained per second by IncreaseMana. Start sets it from the base ratio plus the magic
    /// stat, and halves it when m_IsFurUsing is true.
    /// </summary>
    private float m_ManaIncreaseRatio;

    public SpellBase m_DefaultSpell;
    /// <summary>
    /// Indexed by a spell type's enum value. ApplyDamage and ApplyFireDamage also read index 0 as a
    /// PlayerMagicShield and check index 4.
    /// </summary>
    public SpellExecutionBase[] m_SpellExecutionBases;
    public SpellExecutionBase m_CurrentSpell;

    /// <summary>
    /// Like Mana, this setter only caps at m_RunnerMaxHealth. The damage methods subtract from
    /// m_Health directly, so health is never clamped at zero.
    /// </summary>
    public int Health
    {
        get
        {
            return m_Health;
        }
        set
        {
            if (value > m_RunnerMaxHealth)
            {
                m_Health = m_RunnerMaxHealth;
            }
            else
            {
                m_Health = value;
            }
        }
    }
    public int m_Health;
    /// <summary>
    /// Start overwrites this with a value computed from stats and horse data, so any value set in
    /// the Inspector is replaced.
    /// </summary>
    public int m_RunnerMaxHealth;
    /// <summary>
    /// Multiplier applied to incoming non-fire damage; 1 means no reduction. With armour 0.2 and
    /// horse armour 0.1 it is 0.8 × 0.9 = 0.72.
    /// </summary>
    private float m_ArmorFactor;

    private EnemyBase _DamageFromEnemy;
    private FixedTimeArrow _FixedTimeArrow;

    public ParticleSystem[] m_SmallFires;
    /// <summary>
    /// Reused set of distinct indices into m_SmallFires, refilled by RandomSmallFiresIndices on
    /// each fire hit.
    /// </summary>
    private HashSet<int> m_RandomSmallFireIndices = new HashSet<int>();
    private int m_RandomSmallFireIndex;

    private Transform m_ScreenBloodTransform;
    public Transform m_RiderBloodEmitterNode;
    private Transform _BloodEmitter;
    public Transform m_Knight;

    public RunnerStates m_RunnerState;
    /// <summary>
    /// Shared duration in scaled seconds. It is used by the idle crossfade, the idle return in
    /// Update, the minimum draw time before a swing, and the bow crossfades.
    /// </summary>
    private float m_AnimationsFadeLength = 0.2f;
    private float m_CustomCrossFadeElapsedTime;
    /// <summary>
    /// Start sets this to 1 / m_AnimationsFadeLength (5 with 0.2), so elapsed time × factor reaches
    /// 1 exactly when the fade length has passed.
    /// </summary>
    private float m_CustomElapsedTimeFactor;
    private float m_CustomCrossFadeCurrentLerpRatio;
    public string m_RiderIdle;

    public bool m_WillWeaponChange;

    private string m_LeftAttackHigh = "SwordLeftAttackHigh";
    public string m_LeftAttackMid = "SwordLeftAttackMid";
    private string m_LeftAttackLow = "SwordLeftAttackLow";
    private string m_RightAttackHigh = "SwordRightAttackHigh";
    public string m_RightAttackMid = "SwordRightAttackMid";
    private string m_RightAttackLow = "SwordRightAttackLow";
    public string m_CastSpellAnimation = "CastSpell";
    public string m_ChangeWeaponAnimation = "ChangeWeapon";
    private float _ChangeWeaponAnimationSpeed = 2.0f;

    /// <summary>
    /// Total vertical arc of a swipe mapped onto the attack blend. Start turns 60 into limits of
    /// 60° and 120° measured from straight up.
    /// </summary>
    private float m_DrawAngleLimit = 60.0f;
    private float m_DrawWeaponNormalizedTime;
    private float m_DrawAngleLimitUp;
    private float m_DrawAngleLimitDown;
    private string m_PlayerWeaponPathLeft = "Player_Weapon_Path_Left";
    private string m_PlayerWeaponPathRight = "Player_Weapon_Path_Right";
    public Animation m_WeaponPathAnimation;

    public Camera m_Camera;
    public LayerMask m_EnemyLayerMask;

    public string m_DamageFrontAnimation = "DamageFront";
    public string m_DamageBackAnimation = "DamageBack";

    public GameObject m_ArrowGO;
    public Transform m_ArrowTransform;
    private Arrow m_ThrownArrow;
    private Transform m_ThrownArrowTrail;

    /// <summary>
    /// Last screen ray cast for the bow. ThrowArrow reads its direction when the hit missed.
    /// </summary>
    public Ray m_RayFromScreenToScene;
    public RaycastHit m_Hit;
    /// <summary>
    /// Pending target that Update copies into m_Hit and fires through RangedAttack once the
    /// cooldown allows.
    /// </summary>
    public RaycastHit m_NextHit;
    public bool m_NextHitAvailable;
    public RaycastHit m_SecondHit;
    private string m_RiderLandAnimationName = "Land";

    private TriggerDetectionBase m_ArrowTriggeredEnemy;
    public bool m_CanShootNewArrow = true;
    /// <summary>
    /// Cooldown between arrows in scaled seconds, awaited by AfterRangedAttack.
    /// </summary>
    private float m_NewArrowTime = 0.7f;
    private float m_NewArrowElapsedTime;

    /// <summary>
    /// True while a second tap waits in m_SecondHit. Update moves it into m_NextHit once the rider
    /// is Idle.
    /// </summary>
    public bool m_SecondArrow;
    private Vector3 m_RangedAttackTouchPosition;
    private Vector3 m_SecondRangedAttackTouchPosition;

    public float m_BowAngle;
    public float m_BowAnimationNormalizedTime;
    public Animation m_BowAnimationComponent;
    public Transform m_Bow;
    public Transform m_BowString;
    private Vector3 m_BowStringDefaultPosition;
    public Transform m_RiderLeftHandNode;
    public Transform m_RiderRightHandNode;

    /// <summary>
    /// Bow aim angles measured from the knight's right axis. An angle of 160° maps to normalized
    /// time 0, and 20° maps to 1.
    /// </summary>
    private float m_BowAnimationMaxAngle = 160.0f;
    private float m_BowAnimationMinAngle = 20.0f;
    private string m_BowAnimation = "Bow";
    private string m_WeaponBowAnimation = "Weapon_Bow";
    private float _WeaponBowAnimationSpeed = 1.0f;
    public string m_RangedAttackMidAnimation = "BowSwitch";
    private float _RangedAttackMidAnimationSpeed = 1.0f;

    /// <summary>
    /// Time accumulated by DrawWeapon. MeleeAttack swings only once it reaches
    /// m_AnimationsFadeLength.
    /// </summary>
    private float m_DrawWeaponElapsedTime = 0.0f;
    public Vector2 m_TempTouchVector;
    public bool m_IsDrawWeaponContinued;
    public bool m_IsReturningIdle;
    private float m_ReturningIdleElapsedTime = 0.0f;
    /// <summary>
    /// When this is set while Idle, Update replays a draw and a swing with m_TempTouchVector and
    /// then clears it.
    /// </summary>
    public bool m_SecondMeleeAttack;

    public WeaponPath m_WeaponPathLeft;
    public WeaponPath m_WeaponPathRight;
    private EnemyBase m_BreakOffEnemy;

    /// <summary>
    /// Scaled seconds ResetTimeScale waits before restoring normal speed after slow motion.
    /// </summary>
    private float m_SlowMotionTime = 0.25f;
    public float m_SlowMotionSpeed;

    public Transform m_Trail;
    public Transform m_WeaponEdgeNode;

    public TutorialLeftAttackStep m_TutorialLeftAttackStep;
    public TutorialAlternateAttackLeft m_AlternateAttackLeftStep;
    public TutorialRightAttackStep m_TutorialRightAttackStep;
    public TutorialAlternateAttackRight m_AlternateAttackRightStep;
    public TutorialUseSpellStep m_TutorialUseSpellStep;

    public SoundFx m_StabSound;
    public SoundFx m_BlockSound;
    public SoundFx m_RiderDamageSound;
    public SoundFx m_RiderHorseDamageSound;
    public SoundFx m_RiderBurnSound;
    public SoundFx m_BloodSound;

    private SoundFx _WeaponSwingSound;

    public RiderRagdoll m_RiderRagdoll;

    /// <summary>
    /// Returns the runner to a fresh state. It clears queued arrows, empties mana, refills health
    /// through the setter, drops a picked-up spell, stops and clears every small fire, and
    /// reparents the gear. The final ReturnIdle starts the crossfade, and Update sets Idle once the
    /// fade length has passed.
    /// </summary>
    public void Reset()
    {
        ResetBow();

        m_Mana = 0.0f;
        Health = m_RunnerMaxHealth;
        m_TakenSpellData = null;
        m_TakenSpellBase = null;

        for (int i = 0; i < m_SmallFires.Length; i++)
        {
            m_SmallFires[i].Stop();
            m_SmallFires[i].Clear();
        }

        ResetRagdoll();
        ReturnIdle();
    }

    /// <summary>
    /// Reparents the created weapons according to the weapon type in use. With a sword or axe, that
    /// weapon goes to the right hand and the bow to its bow node. With the bow, the bow goes to the
    /// right hand and the melee weapon (axe if that is the melee type, otherwise sword) goes to the
    /// sword node. Each moved item gets zero local position and rotation, and the armour and horse
    /// are reactivated afterwards. Any other weapon type moves nothing.
    /// </summary>
    public void ResetRagdoll()
    {
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Sword)
        {
            GlobalVariables.m_ItemSelection.m_CreatedSword.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RightHandNode;
            GlobalVariables.m_ItemSelection.m_CreatedSword.localPosition = Vector3.zero;
            GlobalVariables.m_ItemSelection.m_CreatedSword.localRotation = Quaternion.identity;
            GlobalVariables.m_ItemSelection.m_CreatedBow.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RiderBowNode;
            GlobalVariables.m_ItemSelection.m_CreatedBow.localPosition = Vector3.zero;
            GlobalVariables.m_ItemSelection.m_CreatedBow.localRotation = Quaternion.identity;
        }

        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Axe)
        {
            GlobalVariables.m_ItemSelection.m_CreatedAxe.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RightHandNode;
            GlobalVariables.m_ItemSelection.m_CreatedAxe.localPosition = Vector3.zero;
            GlobalVariables.m_ItemSelection.m_CreatedAxe.localRotation = Quaternion.identity;
            GlobalVariables.m_ItemSelection.m_CreatedBow.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RiderBowNode;
            GlobalVariables.m_ItemSelection.m_CreatedBow.localPosition = Vector3.zero;
            GlobalVariables.m_ItemSelection.m_CreatedBow.localRotation = Quaternion.identity;
        }

        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Bow)
        {
            GlobalVariables.m_ItemSelection.m_CreatedBow.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RightHandNode;
            GlobalVariables.m_ItemSelection.m_CreatedBow.localPosition = Vector3.zero;
            GlobalVariables.m_ItemSelection.m_CreatedBow.localRotation = Quaternion.identity;

            if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Axe)
            {
                GlobalVariables.m_ItemSelection.m_CreatedAxe.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RiderSwordNode;
                GlobalVariables.m_ItemSelection.m_CreatedAxe.localPosition = Vector3.zero;
                GlobalVariables.m_ItemSelection.m_CreatedAxe.localRotation = Quaternion.identity;
            }
            else
            {
                GlobalVariables.m_ItemSelection.m_CreatedSword.parent = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RiderSwordNode;
                GlobalVariables.m_ItemSelection.m_CreatedSword.localPosition = Vector3.zero;
                GlobalVariables.m_ItemSelection.m_CreatedSword.localRotation = Quaternion.identity;
            }
        }

        GlobalVariables.m_ItemSelection.m_CreatedArmor.gameObject.SetActive(true);
        GlobalVariables.m_ItemSelection.m_CreatedHorse.gameObject.SetActive(true);
    }

    void Start()
    {
        // Ties the physics step to the time scale. MeleeAttack and ResetTimeScale reapply the same
        // formula whenever slow motion changes timeScale.
        Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;

        // CeilToInt rounds any fraction up. For example, a default of 100 plus stat 3 at 10 per
        // point plus a horse value of 5 gives 135.
        m_RunnerMaxHealth = Mathf.CeilToInt(GlobalVariables.m_RunnerDefaultHealth 
            + GlobalVariables.m_AllData.m_PlayerData.m_Health * GlobalVariables.m_HealthPointPerStat
            + GlobalVariables.m_SelectedHorseData.m_HealthValue);

        Health = m_RunnerMaxHealth;

        if (GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing == false)
        {
            // Base regeneration plus a per-point bonus for the magic stat.
            m_ManaIncreaseRatio = GlobalVariables.m_ManaIncreaseRatio + (GlobalVariables.m_AllData.m_PlayerData.m_Magic * GlobalVariables.m_ManaIncreaseRatioPerStat);
            m_ArmorFactor = (1.0f - GlobalVariables.m_SelectedArmorData.m_ArmorValue) * (1.0f - GlobalVariables.m_SelectedHorseArmorData.m_ArmorValue);
        }
        else
        {
            // When m_IsFurUsing is true, regeneration is halved and the first armour entry adds a
            // third reduction factor to m_ArmorFactor.
            m_ManaIncreaseRatio = (GlobalVariables.m_ManaIncreaseRatio + (GlobalVariables.m_AllData.m_PlayerData.m_Magic * GlobalVariables.m_ManaIncreaseRatioPerStat)) * 0.5f;
            m_ArmorFactor = (1.0f - GlobalVariables.m_SelectedArmorData.m_ArmorValue) * (1.0f - GlobalVariables.m_SelectedHorseArmorData.m_ArmorValue) * (1.0f - GlobalVariables.m_AllData.m_Equipments.m_Armors.m_Armors[0].m_ArmorValue);
        }

        // With a 60° limit, up = 60 and down = 120, both measured from Vector2.up by
        // GetDrawWeaponNormalizedTime.
        m_DrawAngleLimitUp = 90.0f - m_DrawAngleLimit * 0.5f;
        m_DrawAngleLimitDown = 90.0f + m_DrawAngleLimit * 0.5f;

        // Layer 4 and additive blending let the hit reactions play on top of the attack and idle
        // clips instead of replacing them.
        m_Knight.animation[m_DamageFrontAnimation].layer = 4;
        m_Knight.animation[m_DamageBackAnimation].layer = 4;

        m_Knight.animation[m_DamageFrontAnimation].blendMode = AnimationBlendMode.Additive;
        m_Knight.animation[m_DamageBackAnimation].blendMode = AnimationBlendMode.Additive;

        // Attack clips run at triple speed. ReturnIdleAfter divides clip length by this speed to
        // know when a swing ends.
        m_Knight.animation[m_RightAttackLow].speed = 3.0f;
        m_Knight.animation[m_RightAttackMid].speed = 3.0f;
        m_Knight.animation[m_RightAttackHigh].speed = 3.0f;

        m_Knight.animation[m_LeftAttackLow].speed = 3.0f;
        m_Knight.animation[m_LeftAttackMid].speed = 3.0f;
        m_Knight.animation[m_LeftAttackHigh].speed = 3.0f;

        m_CustomElapsedTimeFactor = 1.0f / m_AnimationsFadeLength;

        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == GlobalVariables.MiscItemTypes.ExposiveArrow)
        {
            // Copies the purchased count at inventory index 1 into the global explosive arrow
            // count.
            GlobalVariables.m_ExplosiveArrowCount = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[1];
        }

        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Sword)
        {
            // Left swings use this cached swing sound, taken from the melee weapon chosen at
            // start.
            _WeaponSwingSound = GlobalVariables.m_ItemSelection.m_CreatedSword.GetComponent<WeaponNodes>().m_SwingSound;
            // The edge of the created melee weapon is where sword hits bleed from (TriggerDetectionBase).
            m_WeaponEdgeNode = GlobalVariables.m_MeleeWeaponEdgeTransform = GlobalVariables.m_ItemSelection.m_CreatedSword.GetComponent<WeaponNodes>().m_EdgeNode;
        }
        else if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Axe)
        {
            _WeaponSwingSound = GlobalVariables.m_ItemSelection.m_CreatedAxe.GetComponent<WeaponNodes>().m_SwingSound;
            m_WeaponEdgeNode = GlobalVariables.m_MeleeWeaponEdgeTransform = GlobalVariables.m_ItemSelection.m_CreatedAxe.GetComponent<WeaponNodes>().m_EdgeNode;
        }

        // ThrowArrow plays the created bow's clip, whose events call back this runner.
        m_BowAnimationComponent = GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().m_BowAnimation;
        GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().m_Runner = this;
    }

    void Update() 
    {
        // Clears queued and cooling arrows every frame while waiting for resurrection. It runs
        // before the state gate below returns.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.WaitingResurrection)
        {
            ResetBow();
        }

        // Only the time scale changes here; fixedDeltaTime is not recalculated for these keys.
        if (Input.GetKeyDown(KeyCode.S)) // Slow Motion
        {
            Time.timeScale = 0.1f;
        }
        else if (Input.GetKeyDown(KeyCode.F)) // Fast Motion
        {
            Time.timeScale = 1.0f;
        }

        // Nothing below runs in any other game state, including mana regeneration and the idle
        // return.
        if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.StartAnimation 
            && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
        {
            return;
        }

        // Mana regenerates only while below the cap, and the setter clamps the final step.
        if (m_Mana < m_RunnerMaxMana)
        {
            IncreaseMana();
        }

        // The queued actions below run only from Idle, in this order: a second swing, then a
        // weapon change, then promotion of a queued second arrow.
        if (m_RunnerState == RunnerStates.Idle && m_SecondMeleeAttack == true)
        {
            DrawWeapon(m_TempTouchVector);
            MeleeAttack();
            m_SecondMeleeAttack = false;
        }

        // The queued-arrow flags are cleared before ChangeWeapon, so no stored second tap is
        // promoted or fired around the swap.
        if (m_RunnerState == RunnerStates.Idle && m_WillWeaponChange == true)
        {
            m_WillWeaponChange = false;
            m_SecondArrow = false;
            m_NextHitAvailable = false;
            ChangeWeapon();
        }

        // Promotes the second tap only when no next hit is already pending, so at most one extra
        // arrow waits.
        if (m_RunnerState == RunnerStates.Idle && m_SecondArrow == true && m_NextHitAvailable == false)
        {
            m_NextHit = m_SecondHit;
            m_NextHitAvailable = true;
            m_SecondArrow = false;
        }

        // m_NextHitAvailable is not cleared here. It is RangedAttack closing m_CanShootNewArrow
        // that stops the same hit from firing again until the cooldown ends.
        if (m_CanShootNewArrow == true && m_NextHitAvailable == true)
        {
            m_Hit = m_NextHit;
            RangedAttack();
        }

        // After MeleeAttack finds too little draw time, this keeps redrawing with the stored
        // vector and retrying the swing each frame until enough time has built up.
        if (m_IsDrawWeaponContinued == true && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.PlayerDeath 
            && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MissionResult)
        {
            DrawWeapon(m_TempTouchVector);
            MeleeAttack();
        }

        // Completes ReturnIdle. After m_AnimationsFadeLength of scaled time, the state becomes
        // Idle and the sword trail stops, and the draw timer is held at zero meanwhile.
        if (m_IsReturningIdle == true)
        {
            m_ReturningIdleElapsedTime += Time.deltaTime;
            m_DrawWeaponElapsedTime = 0.0f;

            if (m_ReturningIdleElapsedTime >= m_AnimationsFadeLength)
            {
                m_IsReturningIdle = false;
                m_ReturningIdleElapsedTime = 0.0f;
                m_RunnerState = RunnerStates.Idle;

                SwordTrailManager.m_Instance.StopSwordTrail();
            }
        }

        // The toggle flag is cleared at the end of this Update. RangeAttackRaycast and
        // RangedAttack ignore input only while it is still set.
        if (GlobalVariables.m_IsToggleArrowClicked == true)
        {
            GlobalVariables.m_IsToggleArrowClicked = false;
        }
    }

    /// <summary>
    /// Started by name so that ResetBow can stop it with the same string. ApplyDamage and
    /// ApplyFireDamage also call this, so a hit restarts the arrow cooldown.
    /// </summary>
    public void StartAfterRangeAttack()
    {
        StartCoroutine("AfterRangedAttack");
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so in slow motion the 0.7 s cooldown takes longer in real
    /// time.
    /// </summary>
    IEnumerator AfterRangedAttack()
    {
        yield return new WaitForSeconds(m_NewArrowTime);
        m_CanShootNewArrow = true;
    }

    /// <summary>
    /// Stops any pending cooldown and drops queued arrows, leaving the bow ready to shoot at once.
    /// </summary>
    void ResetBow()
    {
        StopCoroutine("AfterRangedAttack");
        m_CanShootNewArrow = true;
        m_SecondArrow = false;
        m_NextHitAvailable = false;
    }

    public void ActivateSpell()
    {
        // Queued arrows are dropped even when the spell is then refused below.
        ResetBow();

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial && GlobalVariables.m_IsActivateSpellForbidden)
        {
            return;
        }

        if (m_RunnerState == RunnerStates.ChangeWeapon)
        {
            return;
        }

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial && m_TutorialUseSpellStep.m_USS == TutorialUseSpellStep.UseSpellStates.WaitForUseTheSpell)
        {
            GlobalVariables.m_TutorialUseSpell = true;
        }

        // A picked-up spell takes priority and costs no mana, and it is consumed once cast. The
        // selected spell is used only when none is held.
        if (m_TakenSpellData != null)
        {
            GameStatistics.m_UsedSpells[(int)m_TakenSpellData.m_SpellType]++;
            GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell[(int)m_TakenSpellData.m_SpellType]++;
            // m_SpellExecutionBases is indexed by the spell type's enum value; the usage
            // statistics use the same index.
            m_CurrentSpell = m_SpellExecutionBases[(int)m_TakenSpellData.m_SpellType];

            // A level of -1 uses the first level entry (index 0).
            if (m_TakenSpellData.m_CurrentSpellLevel == -1)
            {
                m_CurrentSpell.Reset(m_TakenSpellData.m_SpellLevels[m_TakenSpellData.m_CurrentSpellLevel + 1]);
            }
            else
            {
                m_CurrentSpell.Reset(m_TakenSpellData.m_SpellLevels[m_TakenSpellData.m_CurrentSpellLevel]);
            }

            m_RunnerState = RunnerStates.UseSpell;
            m_Knight.animation.Play(m_CastSpellAnimation);
            m_TakenSpellData = null;
        }
        else
        {
            // The selected spell needs a full bar. Because the setter clamps, an exact match is
            // reachable: for example, 99.5 plus a 1.0 step becomes exactly 100.
            if (m_Mana != m_RunnerMaxMana)
            {
                return;
            }

            m_Mana = 0.0f;

            GameStatistics.m_UsedSpells[(int)GlobalVariables.m_SelectedSpellData.m_SpellType]++;
            GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell[(int)GlobalVariables.m_SelectedSpellData.m_SpellType]++;
            m_CurrentSpell = m_SpellExecutionBases[(int)GlobalVariables.m_SelectedSpellData.m_SpellType];
            // Unlike the picked-up path, the level index is used directly here, with no -1
            // handling.
            m_CurrentSpell.Reset(GlobalVariables.m_SelectedSpellData.m_SpellLevels[GlobalVariables.m_SelectedSpellData.m_CurrentSpellLevel]);


            m_RunnerState = RunnerStates.UseSpell;
            m_Knight.animation.Play(m_CastSpellAnimation);
        }
    }

    public void ChangeWeapon()
    {
        ResetBow();
        
        // In the tutorial, the swap is refused when it is forbidden or has already happened once;
        // m_TutorialChangeWeapon is set below on the first swap.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
        {
            if (GlobalVariables.m_IsChangeWeaponForbidden || GlobalVariables.m_TutorialChangeWeapon)
            {
                return;
            }
            
        }

        // No swap is allowed while the landing animation plays.
        if (GlobalVariables.m_PlayerController.m_RiderAnimation.IsPlaying(m_RiderLandAnimationName))
        {
            return;
        }

        if (m_RunnerState == RunnerStates.UseSpell || m_RunnerState == RunnerStates.ChangeWeapon)
        {
            return;
        }

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
        {
            GlobalVariables.m_TutorialChangeWeapon = true;
        }

        m_RunnerState = RunnerStates.ChangeWeapon;

        // One clip serves both directions. From the bow, it plays backwards from its end at
        // negative speed; otherwise it plays forwards from the start. Both run at twice the global
        // animation speed factor.
        if (GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Bow)
        {
            m_Knight.animation[m_ChangeWeaponAnimation].normalizedTime = 1.0f;
            m_Knight.animation[m_ChangeWeaponAnimation].speed = -_ChangeWeaponAnimationSpeed * GlobalVariables.m_AnimationSpeedFactor;
            m_Knight.animation.Play(m_ChangeWeaponAnimation);
        }
        else
        {
            m_Knight.animation[m_ChangeWeaponAnimation].normalizedTime = 0.0f;
            m_Knight.animation[m_ChangeWeaponAnimation].speed = _ChangeWeaponAnimationSpeed * GlobalVariables.m_AnimationSpeedFactor;
            m_Knight.animation.Play(m_ChangeWeaponAnimation);
        }  
    }

    public void DrawWeapon(Vector2 touchVector)
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial && GlobalVariables.m_IsDrawWeaponForbidden)
        {
            return;
        }

        if (m_RunnerState == RunnerStates.ChangeWeapon || m_RunnerState == RunnerStates.UseSpell)
        {
            return;
        }

        // Draw time accumulates on every call that passes the checks above, even when the side
        // branch below returns early.
        m_DrawWeaponElapsedTime += Time.deltaTime;
        m_TempTouchVector = touchVector;

        // Any rightward component selects the right side. A straight vertical or leftward swipe
        // selects the left side.
        if (Vector2.Dot(Vector2.right, touchVector.normalized) > 0.0f)
        {
            // The swipe is ignored while the idle crossfade is still finishing.
            if (m_IsReturningIdle == true)
            {
                return;
            }

            // Switching from a left draw resets the custom fade and starts ReturnIdle; the right
            // side is still set below in the same call.
            if (m_RunnerState == RunnerStates.DrawLeft)
            {
                m_CustomCrossFadeElapsedTime = 0.0f;
                ReturnIdle();
            }
            else
            {
                // Otherwise idle is pinned at its last frame, so the custom crossfade blends from
                // a still pose.
                m_Knight.animation.Play(m_RiderIdle);
                m_Knight.animation[m_RiderIdle].normalizedTime = 1.0f;
            }

            m_RunnerState = RunnerStates.DrawRight;
            // GetDrawWeaponNormalizedTime stores its result in m_DrawWeaponNormalizedTime, which
            // both the weapon path clip and the blend below read.
            GetDrawWeaponNormalizedTime(touchVector);
            m_WeaponPathAnimation[m_PlayerWeaponPathRight].normalizedTime = m_DrawWeaponNormalizedTime;
            m_WeaponPathAnimation.Play(m_PlayerWeaponPathRight);

            // Below 0.5 the pose blends low to mid; otherwise it blends mid to high. For example,
            // 0.3 gives low 0.4 and mid 0.6, and 0.8 gives mid 0.4 and high 0.6, each then scaled
            // by the fade ratio.
            if (m_DrawWeaponNormalizedTime < 0.5f)
            {
                CustomCrossFadeForAttack(m_RightAttackLow, 1.0f - m_DrawWeaponNormalizedTime * 2.0f, m_RightAttackMid, m_DrawWeaponNormalizedTime * 2.0f);
                m_Knight.animation[m_RightAttackMid].enabled = true;
                m_Knight.animation[m_RightAttackLow].enabled = true;
                // Both attack clips are held at their first frame while drawing, so only the blend
                // weights change the pose.
                m_Knight.animation[m_RightAttackLow].normalizedTime = m_Knight.animation[m_RightAttackMid].normalizedTime = 0.0f;

                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
                {
                    // The tutorial counts a low draw at 0.25 or less and a high draw at 0.75 or
                    // more.
                    if (m_DrawWeaponNormalizedTime <= 0.25f)
                    {
                        GlobalVariables.m_TutorialDrawRightLow = true;
                    }
                }
            }
            else
            {
                CustomCrossFadeForAttack(m_RightAttackMid, 1.0f - (m_DrawWeaponNormalizedTime - 0.5f) * 2.0f, m_RightAttackHigh, (m_DrawWeaponNormalizedTime - 0.5f) * 2.0f);
                m_Knight.animation[m_RightAttackMid].enabled = true;
                m_Knight.animation[m_RightAttackHigh].enabled = true;
                m_Knight.animation[m_RightAttackMid].normalizedTime = m_Knight.animation[m_RightAttackHigh].normalizedTime = 0.0f;

                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
                {
                    if (m_DrawWeaponNormalizedTime >= 0.75f)
                    {
                        GlobalVariables.m_TutorialDrawRightHigh = true;
                    }
                }
            }
        }
        else
        {
            // Mirror of the right-side branch, for swipes with no rightward component.
            if (m_IsReturningIdle == true)
            {
                return;
            }

            // Switching from a right draw resets the custom fade and starts ReturnIdle before the
            // left side is set.
            if (m_RunnerState == RunnerStates.DrawRight)
            {
                m_CustomCrossFadeElapsedTime = 0f;
                ReturnIdle();
            }
            else
            {
                m_Knight.animation.Play(m_RiderIdle);
                m_Knight.animation[m_RiderIdle].normalizedTime = 1.0f;
            }

            m_RunnerState = RunnerStates.DrawLeft;
            GetDrawWeaponNormalizedTime(touchVector);
            m_WeaponPathAnimation[m_PlayerWeaponPathLeft].normalizedTime = m_DrawWeaponNormalizedTime;
            m_WeaponPathAnimation.Play(m_PlayerWeaponPathLeft);

            // Same split as the right side: under 0.5 blends low to mid, otherwise mid to high.
            if (m_DrawWeaponNormalizedTime < 0.5f)
            {
                CustomCrossFadeForAttack(m_LeftAttackLow, 1.0f - m_DrawWeaponNormalizedTime * 2.0f, m_LeftAttackMid, m_DrawWeaponNormalizedTime * 2.0f);
                m_Knight.animation[m_LeftAttackLow].enabled = true;
                m_Knight.animation[m_LeftAttackMid].enabled = true;
                m_Knight.animation[m_LeftAttackLow].normalizedTime = m_Knight.animation[m_LeftAttackMid].normalizedTime = 0.0f;

                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
                {
                    if (m_DrawWeaponNormalizedTime <= 0.25f)
                    {
                        GlobalVariables.m_TutorialDrawLeftLow = true;
                    }
                }
            }
            else
            {
                CustomCrossFadeForAttack(m_LeftAttackMid, 1.0f - (m_DrawWeaponNormalizedTime - 0.5f) * 2.0f, m_LeftAttackHigh, (m_DrawWeaponNormalizedTime - 0.5f) * 2.0f);
                m_Knight.animation[m_LeftAttackMid].enabled = true;
                m_Knight.animation[m_LeftAttackHigh].enabled = true;
                m_Knight.animation[m_LeftAttackMid].normalizedTime = m_Knight.animation[m_LeftAttackHigh].normalizedTime = 0.0f;

                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
                {
                    if (m_DrawWeaponNormalizedTime >= 0.75f)
                    {
                        GlobalVariables.m_TutorialDrawLeftHigh = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fades idle out and the two attack poses in over m_AnimationsFadeLength. Mathf.Lerp clamps,
    /// so the ratio is elapsed × 5, capped at 1. For example, after 0.1 s the ratio is 0.5: idle
    /// gets 0.5, and weights of 0.4 and 0.6 become 0.2 and 0.3. ReturnIdle and side switches
    /// restart the elapsed time.
    /// </summary>
    private void CustomCrossFadeForAttack(string firstAnimationName, float firstAnimationWeight, string secondAnimationName, float secondAnimationWeight)
    {
        m_CustomCrossFadeElapsedTime += Time.deltaTime;
        m_CustomCrossFadeCurrentLerpRatio = Mathf.Lerp(0.0f, 1.0f, m_CustomCrossFadeElapsedTime * m_CustomElapsedTimeFactor);

        m_Knight.animation[m_RiderIdle].weight = 1.0f - m_CustomCrossFadeCurrentLerpRatio;
        m_Knight.animation[firstAnimationName].weight = firstAnimationWeight * m_CustomCrossFadeCurrentLerpRatio;
        m_Knight.animation[secondAnimationName].weight = secondAnimationWeight * m_CustomCrossFadeCurrentLerpRatio;
    }

    /// <summary>
    /// Maps the swipe's unsigned angle from straight up onto 0..1 between the down (120°) and up
    /// (60°) limits, clamped. A horizontal swipe (90°) gives 0.5, 60° or less gives 1, and 120° or
    /// more gives 0. Left and right swipes at the same tilt give the same value.
    /// </summary>
    private float GetDrawWeaponNormalizedTime(Vector2 touchVector)
    {
        m_DrawWeaponNormalizedTime = Mathf.InverseLerp(m_DrawAngleLimitDown, m_DrawAngleLimitUp, Vector2.Angle(Vector2.up, touchVector));
        return m_DrawWeaponNormalizedTime;
    }

    /// <summary>
    /// Waits for the attack clip to finish at its playback speed. For example, a 1 s clip at speed
    /// 3 waits 0.33 scaled seconds before calling ReturnIdle.
    /// </summary>
    public IEnumerator ReturnIdleAfter(string waitForAnimation)
    {
        m_DrawWeaponElapsedTime = 0.0f;
        yield return new WaitForSeconds(m_Knight.animation[waitForAnimation].clip.length / m_Knight.animation[waitForAnimation].speed);
        ReturnIdle();
    }

    /// <summary>
    /// Starts the return to idle, and Update finishes it by setting Idle after the fade length. Any
    /// slowed time scale is scheduled to go back to normal, the weapon trail is detached, and the
    /// draw and fade timers restart.
    /// </summary>
    public void ReturnIdle()
    {
        if (Time.timeScale < 1.0f)
        {
            StartCoroutine(ResetTimeScale());
        }

        m_Knight.animation.CrossFade(m_RiderIdle, m_AnimationsFadeLength, PlayMode.StopSameLayer);

        if (m_Trail != null)
        {
            m_Trail.parent = null;
        }

        m_CustomCrossFadeElapsedTime = 0.0f;
        m_DrawWeaponElapsedTime = 0.0f;
        GlobalVariables.m_PlayerController.m_IsLandAnimationPlaying = false;
        m_IsReturningIdle = true;
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so at a time scale of 0.1 the 0.25 s wait lasts 2.5 real
    /// seconds.
    /// </summary>
    IEnumerator ResetTimeScale()
    {
        yield return new WaitForSeconds(m_SlowMotionTime);
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;
    }

    public void MeleeAttack()
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial && GlobalVariables.m_IsDrawWeaponForbidden)
        {
            return;
        }

        // The weapon path clips stop before the state checks, so even a refused swing stops them.
        m_WeaponPathAnimation.Stop(m_PlayerWeaponPathRight);
        m_WeaponPathAnimation.Stop(m_PlayerWeaponPathLeft);

        if (m_RunnerState == RunnerStates.ChangeWeapon || m_RunnerState == RunnerStates.UseSpell)
        {
            return;
        }

        // A swing needs at least m_AnimationsFadeLength of draw time. Earlier calls set
        // m_IsDrawWeaponContinued, so Update keeps redrawing and retries each frame.
        if (m_DrawWeaponElapsedTime < m_AnimationsFadeLength)
        {
            m_IsDrawWeaponContinued = true;
            return;
        }
        else
        {
            m_IsDrawWeaponContinued = false;
            m_DrawWeaponElapsedTime = 0.0f;
        }

        if (m_RunnerState == RunnerStates.DrawLeft)
        {
            if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
            {
                // The attack flag is set just before the check, so the reset happens only when a
                // low or a high draw on this side is missing. Both draws must have been done
                // before the attack counts.
                if (m_DrawWeaponNormalizedTime < 0.5f)
                {
                    GlobalVariables.m_TutorialLeftLowAttack = true;

                    if (GlobalVariables.m_TutorialDrawLeftHigh == false || GlobalVariables.m_TutorialDrawLeftLow == false || GlobalVariables.m_TutorialLeftLowAttack == false)
                    {
                        GlobalVariables.m_TutorialDrawLeftHigh = false;
                        GlobalVariables.m_TutorialDrawLeftLow = false;
                        GlobalVariables.m_TutorialLeftLowAttack = false;
                        GlobalVariables.m_TutorialLeftHighAttack = false;
                    }
                }
                else
                {
                    GlobalVariables.m_TutorialLeftHighAttack = true;

                    if (GlobalVariables.m_TutorialDrawLeftHigh == false || GlobalVariables.m_TutorialDrawLeftLow == false || GlobalVariables.m_TutorialLeftHighAttack == false)
                    {
                        GlobalVariables.m_TutorialDrawLeftHigh = false;
                        GlobalVariables.m_TutorialDrawLeftLow = false;
                        GlobalVariables.m_TutorialLeftLowAttack = false;
                        GlobalVariables.m_TutorialLeftHighAttack = false;
                    }
                }
            }

            // Slow motion requires the left path to have touched an OwnSelf breakable and the hit
            // to pass CheckSlowMotionCondition, and it is skipped once the player has died.
            if (m_WeaponPathLeft.m_IsTriggered && m_WeaponPathLeft.m_TriggeredBreakable != null && m_WeaponPathLeft.m_TriggeredBreakable.m_BreakableType == BreakableType.OwnSelf)
            {
                if (CheckSlowMotionCondition(m_WeaponPathLeft) == true && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.PlayerDeath)
                {
                    // Copies the breakable type onto the enemy before time slows.
                    m_WeaponPathLeft.m_TriggeredBreakable.m_EnemyBase.m_BreakableType = m_WeaponPathLeft.m_TriggeredBreakable.m_BreakableType;
                    Time.timeScale = m_SlowMotionSpeed;
                    Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;
                }
            }

            // Left swings use the swing sound cached in Start.
            _WeaponSwingSound.PlayWithoutAnyRestriction();

            m_RunnerState = RunnerStates.AttackLeft;
            // The return to idle is timed by the mid clip's length and speed.
            StartCoroutine(ReturnIdleAfter(m_LeftAttackMid));
        }
        else if (m_RunnerState == RunnerStates.DrawRight)
        {
            if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
            {
                if (m_DrawWeaponNormalizedTime < 0.5f)
                {
                    GlobalVariables.m_TutorialRightLowAttack = true;

                    if (GlobalVariables.m_TutorialDrawRightHigh == false || GlobalVariables.m_TutorialDrawRightLow == false || GlobalVariables.m_TutorialRightLowAttack == false)
                    {
                        GlobalVariables.m_TutorialDrawRightHigh = false;
                        GlobalVariables.m_TutorialDrawRightLow = false;
                        GlobalVariables.m_TutorialRightLowAttack = false;
                        GlobalVariables.m_TutorialRightHighAttack = false;
                    }
                }
                else
                {
                    GlobalVariables.m_TutorialRightHighAttack = true;

                    if (GlobalVariables.m_TutorialDrawRightHigh == false || GlobalVariables.m_TutorialDrawRightLow == false || GlobalVariables.m_TutorialRightHighAttack == false)
                    {
                        GlobalVariables.m_TutorialDrawRightHigh = false;
                        GlobalVariables.m_TutorialDrawRightLow = false;
                        GlobalVariables.m_TutorialRightLowAttack = false;
                        GlobalVariables.m_TutorialRightHighAttack = false;
                    }
                }
            }

            // Same slow-motion rule as the left side, checked on the right weapon path.
            if (m_WeaponPathRight.m_IsTriggered == true && m_WeaponPathRight.m_TriggeredBreakable != null && m_WeaponPathRight.m_TriggeredBreakable.m_BreakableType == BreakableType.OwnSelf)
            {
                if (CheckSlowMotionCondition(m_WeaponPathRight) == true && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.PlayerDeath)
                {
                    m_WeaponPathRight.m_TriggeredBreakable.m_EnemyBase.m_BreakableType = m_WeaponPathRight.m_TriggeredBreakable.m_BreakableType;
                    Time.timeScale = m_SlowMotionSpeed;
                    Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;
                }
            }

            // Right swings look up the swing sound from the weapon currently in use, so no sound
            // plays when it is neither a sword nor an axe.
            if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Sword)
            {
                GlobalVariables.m_ItemSelection.m_CreatedSword.GetComponent<WeaponNodes>().m_SwingSound.PlayWithoutAnyRestriction();
            }
            else if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Axe)
            {
                GlobalVariables.m_ItemSelection.m_CreatedAxe.GetComponent<WeaponNodes>().m_SwingSound.PlayWithoutAnyRestriction();
            }

            m_RunnerState = RunnerStates.AttackRight;
            StartCoroutine(ReturnIdleAfter(m_RightAttackMid));
        }
    }

    /// <summary>
    /// Refuses slow motion on a frozen enemy, and on a horse warrior this hit will not finish. With
    /// a limit of 3, taken 1 gives 2 &lt; 3 and returns false, while taken 2 gives 3 &lt; 3, which
    /// fails the test and returns true.
    /// </summary>
    private bool CheckSlowMotionCondition(WeaponPath wp)
    {
        if (wp.m_TriggeredBreakable.m_EnemyBase.m_StateManager.CurrentState.GetType() == typeof(FreezeState))
        {
            return false;
        }

        if (wp.m_TriggeredBreakable.m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior &&
            ((HorseWarrior)wp.m_TriggeredBreakable.m_EnemyBase).m_DamageTaken + 1 < ((HorseWarrior)wp.m_TriggeredBreakable.m_EnemyBase).m_DamageTakenLimit)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Attaching saves the string's local position and moves the string onto the right hand node.
    /// Detaching reparents it to the bow and restores that saved position, so a detach must follow
    /// an attach.
    /// </summary>
    public void AttachBowStringToRiderHand(bool isAttach)
    {
        if (isAttach == true)
        {
            m_BowStringDefaultPosition = m_BowString.localPosition;
            m_BowString.parent = m_RiderRightHandNode;
            m_BowString.localPosition = Vector3.zero;
        }
        else
        {
            m_BowString.parent = m_Bow;
            m_BowString.localPosition = m_BowStringDefaultPosition;
        }
    }

    /// <summary>
    /// For a miss, position is a direction (the ray's) measured against the knight's right axis in
    /// 3D. For a hit, it is a world point flattened to the knight's height, and targets behind the
    /// knight snap to 0° or 180°, whichever side is nearer. The angle then maps 160° to 0 and 20°
    /// to 1, clamped: 90° gives 0.5, and a target behind on the right (0°) gives 1.
    /// </summary>
    public void GetBowAnimationNormalizedTime(bool isMiss, Vector3 position)
    {
        if (isMiss == true)
        {
            m_BowAngle = Vector3.Angle(m_Knight.right, position.normalized);
        }
        else
        {
            position.y = m_Knight.position.y;
            m_BowAngle = Vector3.Angle(m_Knight.right, (position - m_Knight.position).normalized);

            if (Vector3.Dot(m_Knight.forward, position - m_Knight.position) < 0.0f)
            {
                if (m_BowAngle < 90.0f)
                {
                    m_BowAngle = 0.0f;
                }
                else
                {
                    m_BowAngle = 180.0f;
                }
            }
        }

        m_BowAnimationNormalizedTime = Mathf.InverseLerp(m_BowAnimationMaxAngle, m_BowAnimationMinAngle, m_BowAngle);
    }

    /// <summary>
    /// Starts a shot by setting AttackBow, closing the cooldown flag and crossfading the ranged mid
    /// clip from its start. The early returns leave m_CanShootNewArrow unchanged, so Update tries a
    /// pending hit again on the next frame.
    /// </summary>
    public void RangedAttack()
    {
        if (GlobalVariables.m_IsToggleArrowClicked == true)
        {
            return;
        }

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial && GlobalVariables.m_IsThrowArrowForbidden)
        {
            return;
        }

        if (m_RunnerState == RunnerStates.ChangeWeapon)
        {
            return;
        }

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
        {
            GlobalVariables.m_TutorialThrowArrow = true;
        }

        m_RunnerState = RunnerStates.AttackBow;
        m_CanShootNewArrow = false;

        m_Knight.animation[m_RangedAttackMidAnimation].normalizedTime = 0.0f;
        m_Knight.animation[m_RangedAttackMidAnimation].speed = _RangedAttackMidAnimationSpeed * GlobalVariables.m_AnimationSpeedFactor;
        m_Knight.animation.CrossFade(m_RangedAttackMidAnimation, m_AnimationsFadeLength);
    }

    /// <summary>
    /// During a shot, or during a cooldown with no second arrow queued, the tap is stored as the
    /// second target. Once a second arrow is queued outside AttackBow, a further tap goes to the
    /// else branch and overwrites m_Hit. Both branches overwrite m_RayFromScreenToScene, which
    /// ThrowArrow reads for a miss.
    /// </summary>
    public void RangeAttackRaycast(Vector2 position)
    {
        if (GlobalVariables.m_IsToggleArrowClicked == true)
        {
            return;
        }

        if (m_RunnerState == RunnerStates.AttackBow || (m_CanShootNewArrow == false && m_SecondArrow == false))
        {
            m_SecondRangedAttackTouchPosition = position;
            RangeAttackSecondRaycast();
            m_SecondArrow = true;
        }
        else
        {
            m_RangedAttackTouchPosition = position;
            m_RayFromScreenToScene = m_Camera.ScreenPointToRay(m_RangedAttackTouchPosition);
            // Rays reach 5000 units and hit only layers in m_EnemyLayerMask. A miss leaves
            // m_Hit.collider null, which ThrowArrow treats as a shot along the ray.
            Physics.Raycast(m_RayFromScreenToScene, out m_Hit, 5000.0f, m_EnemyLayerMask.value);

        }
    }

    /// <summary>
    /// Casts the stored second tap into m_SecondHit, which Update later promotes to m_NextHit.
    /// </summary>
    public void RangeAttackSecondRaycast()
    {
        m_RayFromScreenToScene = m_Camera.ScreenPointToRay(m_SecondRangedAttackTouchPosition);
        Physics.Raycast(m_RayFromScreenToScene, out m_SecondHit, 5000.0f, m_EnemyLayerMask.value);
    }

    /// <summary>
    /// Poses the rider and bow toward the target in m_Hit. A miss aims along the last screen ray, a
    /// hit on an enemy aims at the collider's transform position, and any other hit aims at the
    /// contact point. The rider's bow clip is then set to the computed frame, the bow's own clip
    /// plays, and the string is attached to the hand.
    /// </summary>
    public void ThrowArrow()
    {    
        if (m_Hit.collider == null)
        {
            GetBowAnimationNormalizedTime(true, m_RayFromScreenToScene.direction);
            m_Knight.animation.CrossFade(m_BowAnimation, m_AnimationsFadeLength);
            m_Knight.animation[m_BowAnimation].normalizedTime = m_BowAnimationNormalizedTime;
            m_BowAnimationComponent[m_WeaponBowAnimation].speed = _WeaponBowAnimationSpeed * GlobalVariables.m_AnimationSpeedFactor;
            m_BowAnimationComponent.Play(m_WeaponBowAnimation);
            AttachBowStringToRiderHand(true);
        }
        else
        {
            EnemyBase enemy = m_Hit.collider.GetComponent<EnemyBase>();

            if (enemy != null)
            {
                GetBowAnimationNormalizedTime(false, m_Hit.collider.transform.position);
            }
            else
            {
                GetBowAnimationNormalizedTime(false, m_Hit.point);
            }

            m_Knight.animation.CrossFade(m_BowAnimation, m_AnimationsFadeLength);
            m_Knight.animation[m_BowAnimation].normalizedTime = m_BowAnimationNormalizedTime;
            m_BowAnimationComponent[m_WeaponBowAnimation].speed = _WeaponBowAnimationSpeed * GlobalVariables.m_AnimationSpeedFactor;
            m_BowAnimationComponent.Play(m_WeaponBowAnimation);
            AttachBowStringToRiderHand(true);
        }
    }

    /// <summary>
    /// Adds the per-second rate scaled by frame time; for example, 5 per second over a 0.02 s frame
    /// adds 0.1.
    /// </summary>
    private void IncreaseMana()
    {
        Mana += m_ManaIncreaseRatio * Time.deltaTime;
    }

    /// <summary>
    /// Hits are ignored while spell execution 0 or 4 is enabled. Only index 0, as a
    /// PlayerMagicShield, shows a shield hit and plays the block sound.
    /// </summary>
    public void ApplyDamage(int damageValue, Transform damageFrom)
    {
        if (!m_SpellExecutionBases[0].enabled && !m_SpellExecutionBases[4].enabled)
        {
            // Restarts the arrow cooldown, so after a hit the bow reopens only after
            // m_NewArrowTime.
            StartAfterRangeAttack();

            if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
            {
                // Outside the tutorial, each hit costs ceil(damage × m_ArmorFactor): 10 × 0.72 =
                // 7.2 gives 8. A boosted source type below subtracts the same amount again, 16 in
                // total.
                m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
            }

            GameStatistics.KillAfterDamageTaken = 0;
            GameStatistics.TotalDamageTakenCount++;

            if (damageFrom.GetComponent<Obstacle>() != null)
            {
                // Pain sounds play only while health, already reduced above, stays positive.
                if (m_RiderHorseDamageSound != null && m_Health > 0)
                {
                    m_RiderHorseDamageSound.PlayWithoutAnyRestriction();
                }

                GameStatistics.DamageTakenFromObstacleCount++;
            }

            _FixedTimeArrow = null;
            _FixedTimeArrow = damageFrom.GetComponent<FixedTimeArrow>();

            if (_FixedTimeArrow != null)
            {
                m_StabSound.Play();

                if (m_RiderDamageSound != null && m_Health > 0)
                {
                    m_RiderDamageSound.PlayWithoutAnyRestriction();
                }

                GameStatistics.DamageTakenFromArrowCount++;

                if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
                {
                    if (GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectTypes.Enemy)
                    {
                        // Boosted arrows hit twice: foot archers' arrows when Archer is boosted,
                        // and horse archers' arrows when HorseArcher is boosted.
                        if (GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.Archer && _FixedTimeArrow.m_IsHorseArcher == false)
                        {
                            m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
                        }

                        else if (GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.HorseArcher && _FixedTimeArrow.m_IsHorseArcher == true)
                        {
                            m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
                        }
                    }
                }
            }

            // If a hit reaction or weapon swap is already playing, only blood is emitted. Enemy
            // sounds, enemy statistics, boosted enemy damage and a new reaction are all skipped
            // for this hit.
            if (m_Knight.animation.IsPlaying(m_DamageFrontAnimation) ||
                    m_Knight.animation.IsPlaying(m_DamageBackAnimation) ||
                    m_Knight.animation.IsPlaying(m_ChangeWeaponAnimation))
            {
                EmitBlood();
                return;
            }

            _DamageFromEnemy = null;
            _DamageFromEnemy = damageFrom.GetComponent<EnemyBase>();

            if (_DamageFromEnemy != null)
            {
                if (_DamageFromEnemy.m_EnemySubType == EnemySubType.Infantry)
                {
                    if (m_RiderHorseDamageSound != null && m_Health > 0)
                    {
                        m_RiderHorseDamageSound.PlayWithoutAnyRestriction();
                    }

                    GameStatistics.DamageTakenFromInfantryCount++;
                }
                else
                {
                    if (m_RiderDamageSound != null && m_Health > 0)
                    {
                        m_RiderDamageSound.PlayWithoutAnyRestriction();
                    }

                    if (_DamageFromEnemy.m_EnemySubType == EnemySubType.HorseWarrior)
                    {
                        GameStatistics.DamageTakenFromHorseWarriorCount++;
                    }

                    if (_DamageFromEnemy.m_EnemySubType == EnemySubType.Horseman)
                    {
                        GameStatistics.DamageTakenFromHorsemanCount++;
                    }
                }

                // The boosted extra damage and the reaction clip for enemy hits both sit inside
                // this block. Horse warriors play the back reaction, while horsemen and infantry
                // play the front one.
                if (GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectTypes.Enemy)
                {
                    if (_DamageFromEnemy.m_EnemySubType == EnemySubType.HorseWarrior)
                    {
                        if (GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.HorseWarrior && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
                        {
                            m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
                        }

                        m_Knight.animation.CrossFade(m_DamageBackAnimation);
                    }
                    else if (_DamageFromEnemy.m_EnemySubType == EnemySubType.Horseman)
                    {
                        if (GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.Horseman && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
                        {
                            m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
                        }

                        m_Knight.animation.CrossFade(m_DamageFrontAnimation);
                    }
                    else if (_DamageFromEnemy.m_EnemySubType == EnemySubType.Infantry)
                    {
                        if (GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.Infantry && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
                        {
                            m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
                        }

                        m_Knight.animation.CrossFade(m_DamageFrontAnimation);
                    }
                }
            }
            else
            {
                // Every non-enemy source ends with the front reaction. A trap also adds its
                // statistic and, when trappers are boosted, extra damage.
                if (damageFrom.GetComponent<Trap>() != null)
                {
                    if (m_RiderHorseDamageSound != null && m_Health > 0)
                    {
                        m_RiderHorseDamageSound.Play();
                    }

                    GameStatistics.DamageTakenFromTrapCount++;

                    if (GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectTypes.Enemy)
                    {
                        if (GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.Trapper && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
                        {
                            m_Health -= Mathf.CeilToInt(damageValue * m_ArmorFactor);
                        }
                    }
                }

                m_Knight.animation.CrossFade(m_DamageFrontAnimation);
            }

            // Every hit that gets past the early return bleeds, after its reaction has been
            // chosen.
            EmitBlood();
        }
        else if (m_SpellExecutionBases[0].enabled)
        {
            ((PlayerMagicShield)m_SpellExecutionBases[0]).m_MagicShieldFX.StartHit(damageFrom);
            m_BlockSound.PlayWithoutAnyRestriction();
        }
    }

    /// <summary>
    /// Takes an idle emitter from the pool; if none is free, there is no blood and no sound. The
    /// emitter is placed at the rider node, takes the player's rotation and gets the node as its
    /// virtual parent before it starts.
    /// </summary>
    private void EmitBlood()
    {
        _BloodEmitter = ObjectPool.GetIdleRiderBloodEmitter();

        if (_BloodEmitter != null)
        {
            _BloodEmitter.position = m_RiderBloodEmitterNode.position;
            _BloodEmitter.rotation = GlobalVariables.m_PlayerTransform.rotation;
            _BloodEmitter.GetComponent<BloodEmitter>().m_VirtualParent = m_RiderBloodEmitterNode;
            _BloodEmitter.GetComponent<BloodEmitter>().StartParticles();

            if (m_BloodSound != null)
            {
                m_BloodSound.PlayWithoutAnyRestriction();
            }
        }
    }

    /// <summary>
    /// Fire ignores armour. The raw value is subtracted outside the tutorial, and again when mages
    /// are boosted and the source has a FireBall. Three random small fires are lit and no blood is
    /// emitted. Unless a reaction or swap is already playing, the front reaction plays and the
    /// state becomes DamageTaken. The shield and index 4 handling matches ApplyDamage.
    /// </summary>
    public void ApplyFireDamage(int damageValue, Transform fireTransform)
    {
        if (!m_SpellExecutionBases[0].enabled && !m_SpellExecutionBases[4].enabled)
        {
            StartAfterRangeAttack();
            GameStatistics.TotalDamageTakenCount++;
            GameStatistics.DamageTakenFromFireCount++;

            RandomSmallFiresIndices();

            foreach (var random in m_RandomSmallFireIndices)
            {
                m_SmallFires[random].Play();
            }

            if (m_RiderBurnSound != null && m_Health > 0)
            {
                m_RiderBurnSound.Play();
            }

            if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
            {
                m_Health -= damageValue;
            }

            GameStatistics.KillAfterDamageTaken = 0;

            if (GlobalVariables.m_BoostableObjectType == GlobalVariables.BoostableObjectTypes.Enemy &&
                GlobalVariables.m_DamageDoubledEnemyType == EnemySubType.Mage &&
                fireTransform.GetComponent<FireBall>() != null && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
            {
                m_Health -= damageValue;
            }

            if (m_Knight.animation.IsPlaying(m_DamageFrontAnimation) ||
                    m_Knight.animation.IsPlaying(m_DamageBackAnimation) ||
                    m_Knight.animation.IsPlaying(m_ChangeWeaponAnimation))
            {
                return;
            }

            m_Knight.animation.CrossFade(m_DamageFrontAnimation);
            m_RunnerState = RunnerStates.DamageTaken;
        }
        else if (m_SpellExecutionBases[0].enabled)
        {
            ((PlayerMagicShield)m_SpellExecutionBases[0]).m_MagicShieldFX.StartHit(fireTransform);
            m_BlockSound.PlayWithoutAnyRestriction();
        }
    }

    /// <summary>
    /// Picks three distinct indices by drawing again on repeats, with the HashSet keeping them
    /// unique. m_SmallFires must hold at least three systems for the loop to finish.
    /// </summary>
    private void RandomSmallFiresIndices()
    {
        m_RandomSmallFireIndices.Clear();

        for (int i = 0; i < 3; i++)
        {
            m_RandomSmallFireIndex = UnityEngine.Random.Range(0, m_SmallFires.Length);

            while (m_RandomSmallFireIndices.Contains(m_RandomSmallFireIndex))
            {
                m_RandomSmallFireIndex = UnityEngine.Random.Range(0, m_SmallFires.Length);
            }

            m_RandomSmallFireIndices.Add(m_RandomSmallFireIndex);
        }
    }
}
