using UnityEngine;

/// <summary>
/// On each armour prefab: the nodes ItemSelection hangs the fur and weapons on, the armour clink
/// sounds MountedUnitMoveAnimationEvent plays, and the bone list RiderRagdoll copies its pose from.
/// On the rider model that plays the Runner's clips (the Runner's m_Knight) it also adds the rider's
/// animation events, once for the shared clips, and receives them: the end of a weapon change, the
/// arrow leaving when the bow is up, and the ends of a spell cast, a hit reaction and lowering the bow.
/// </summary>
public class RiderAnimationSetup : MonoBehaviour
{
	public Transform m_RootNode;
	public Transform[] m_RagdollNodes;

	public Transform m_FurTransform;
	public Transform m_RightHandNode;
	public Transform m_RiderBowNode;
	public Transform m_RiderSwordNode;

	public SoundFx m_RiderPlateArmorSound;
	public SoundFx m_RiderChainArmorSound;

	private Runner m_Runner;

	void Start()
	{
		m_Runner = (Runner)FindObjectOfType(typeof(Runner));
		// Only in a run, and once: AddEvent changes the shared clips, so adding the events again would
		// fire each handler more than once.
		if (m_Runner != null && !GlobalVariables.m_RiderAnimationSetupComplete)
		{
			GlobalVariables.m_RiderAnimationSetupComplete = true;
			SetupRiderAnimation();
		}
	}

	void SetupRiderAnimation()
	{
		Animation rider = m_Runner.m_Knight.animation;

		// The change clip is played forward from melee to bow and backward from bow to melee, so
		// each end has an event and the handler checks which way it is playing.
		AddEvent(rider, m_Runner.m_ChangeWeaponAnimation, 0.0f, "ChangeWeaponClipStart");
		AddEvent(rider, m_Runner.m_ChangeWeaponAnimation, rider[m_Runner.m_ChangeWeaponAnimation].length, "ChangeWeaponClipEnd");

		// The bow is up at the end of BowSwitch played forward; BowAnimationEvent plays it backward
		// after the shot, and the rider is idle again at its start.
		AddEvent(rider, m_Runner.m_RangedAttackMidAnimation, 0.0f, "BowSwitchClipStart");
		AddEvent(rider, m_Runner.m_RangedAttackMidAnimation, rider[m_Runner.m_RangedAttackMidAnimation].length, "BowSwitchClipEnd");

		AddEvent(rider, m_Runner.m_CastSpellAnimation, rider[m_Runner.m_CastSpellAnimation].length, "CastSpellEnd");
		AddEvent(rider, m_Runner.m_DamageFrontAnimation, rider[m_Runner.m_DamageFrontAnimation].length, "DamageEnd");
	}

	void AddEvent(Animation rider, string clipName, float time, string functionName)
	{
		AnimationEvent animationEvent = new AnimationEvent();
		animationEvent.time = time;
		animationEvent.functionName = functionName;
		rider[clipName].clip.AddEvent(animationEvent);
	}

	bool IsPlayingBackward(string clipName)
	{
		return m_Runner.m_Knight.animation[clipName].speed < 0.0f;
	}

	public void ChangeWeaponClipStart()
	{
		if (IsPlayingBackward(m_Runner.m_ChangeWeaponAnimation))
		{
			EndChangeWeapon();
		}
	}

	public void ChangeWeaponClipEnd()
	{
		if (!IsPlayingBackward(m_Runner.m_ChangeWeaponAnimation))
		{
			EndChangeWeapon();
		}
	}

	/// <summary>
	/// The weapon in use and its data swap between the bow and the melee weapon, the weapons move to
	/// their hand and holster nodes for it, and the rider returns to idle.
	/// </summary>
	void EndChangeWeapon()
	{
		if (m_Runner.m_RunnerState != RunnerStates.ChangeWeapon)
		{
			return;
		}

		PlayerData playerData = GlobalVariables.m_AllData.m_PlayerData;
		if (GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Bow)
		{
			playerData.m_CurrentUsedWeaponType = playerData.m_CurrentMeleeWeaponType;
			GlobalVariables.m_CurrentWeaponData = playerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Axe ? GlobalVariables.m_SelectedAxeData : GlobalVariables.m_SelectedSwordData;
		}
		else
		{
			playerData.m_CurrentUsedWeaponType = GlobalVariables.WeaponTypes.Bow;
			GlobalVariables.m_CurrentWeaponData = GlobalVariables.m_SelectedBowData;
		}

		m_Runner.ResetRagdoll();
		m_Runner.ReturnIdle();
	}

	public void BowSwitchClipEnd()
	{
		if (!IsPlayingBackward(m_Runner.m_RangedAttackMidAnimation) && m_Runner.m_RunnerState == RunnerStates.AttackBow)
		{
			m_Runner.ThrowArrow();
		}
	}

	public void BowSwitchClipStart()
	{
		if (IsPlayingBackward(m_Runner.m_RangedAttackMidAnimation) && m_Runner.m_RunnerState == RunnerStates.AttackBow)
		{
			m_Runner.ReturnIdle();
		}
	}

	public void CastSpellEnd()
	{
		if (m_Runner.m_RunnerState == RunnerStates.UseSpell)
		{
			m_Runner.ReturnIdle();
		}
	}

	public void DamageEnd()
	{
		if (m_Runner.m_RunnerState == RunnerStates.DamageTaken)
		{
			m_Runner.ReturnIdle();
		}
	}

	/// <summary>
	/// Root and all children, inactive ones included, in hierarchy order, the same way
	/// RiderRagdoll gathers its own nodes, so the two lists match index for index.
	/// </summary>
	public void GetRagdollNodes()
	{
		m_RagdollNodes = m_RootNode.GetComponentsInChildren<Transform>(true);
	}
}
