/*
 * Each class holds one mission's rule on top of MissionBase. Execute copies a per-run counter from
 * GameStatistics into an inherited m_Current field and calls MissionComplete once it reaches the
 * matching m_Req threshold. Missions with a restriction test it first and call MissionFail
 * instead, returning early so the goal is not checked on that call; kill-rate missions also fail
 * when the rate falls short at the target distance. SetEvent writes the mission's event type,
 * boostable object type and boost index into GlobalVariables. The parameterized constructors
 * forward every argument to the base, and two melee missions also set m_IsMelee.
 */
using UnityEngine;

public class MissionHeatIntolerance : MissionBase
{
	/// <summary>
	/// Parameterless constructor: the inherited fields get whatever the implicit MissionBase
	/// parameterless constructor gives them. Every class in this file declares one.
	/// </summary>
	public MissionHeatIntolerance() {}

	/// <summary>
	/// Forwards all ten values unchanged to MissionBase. Each subclass constructor below does the
	/// same, and only the two melee missions add a body.
	/// </summary>
	public MissionHeatIntolerance (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo) {

	}

	/// <summary>
	/// Distance goal that fails on any fire damage.
	/// </summary>
	public override void Execute ()
	{
		// Stored before the failure check, so the progress value is refreshed even on a call that
		// ends in MissionFail.
		m_CurrentDistance = GameStatistics.RunDistance;

		// Sums both fire damage counters, so one hit from either source (0 + 1 = 1 > 0) fails the
		// run. The return skips the distance check, so a failed run can't also complete on the
		// same call.
		if (GameStatistics.DamageTakenFromFireCount + GameStatistics.DamageTakenFromObstacleFire > 0) {
			MissionFail();
			return;
		}

		// The test is >=, so reaching the target exactly completes: distance 300 against
		// m_ReqDistance 300 passes.
		if (m_CurrentDistance >= m_ReqDistance) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, obstacles, index 5: the same three values as SteelAgainstFire and WitchHunt.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		GlobalVariables.m_BoostObjectIndex = 5;
	}
	
}

public class MissionHeightAdvantage : MissionBase
{
	public MissionHeightAdvantage()
	{}

	public MissionHeightAdvantage (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Kill goal over three enemy subtypes with no failure path, so the mission stays open until
	/// the sum catches up.
	/// </summary>
	public override void Execute ()
	{
		// Each subtype is cast to int and used as an index into the kill array, so every listed
		// subtype has to stay within that array's length. The ranged enemies of this game (an older
		// list also named CursedArcher; its FireMass caster is the Mage).
		m_CurrentKill = GameStatistics.m_KilledEnemies [(int)EnemySubType.Archer] + GameStatistics.m_KilledEnemies [(int)EnemySubType.Mage] + GameStatistics.m_KilledEnemies [(int)EnemySubType.HorseArcher];

		// Example: 3 Archer, 2 Mage and 1 HorseArcher kills give 6, which completes a mission
		// whose m_ReqKill is 6 or less.
		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, obstacles, index 0, matching PassingTheGuards.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		GlobalVariables.m_BoostObjectIndex = 0;
	}
}

public class MissionInevitableEnding : MissionBase
{
	public MissionInevitableEnding ()
	{

	}

	public MissionInevitableEnding (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Distance goal that must be reached without taking any damage.
	/// </summary>
	public override void Execute ()
	{
		// Read before the damage check so the stored distance stays current on a failing call.
		m_CurrentDistance = GameStatistics.RunDistance;
		
		// Any damage of any kind fails, unlike HeatIntolerance and PullBack, which only sum
		// certain sources. A TotalDamageTakenCount of 1 is enough.
		if (GameStatistics.TotalDamageTakenCount > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentDistance >= m_ReqDistance) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, obstacles, index 4: the same combination as LeaveNoWitnesses and
	/// WhistlingArrows.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;

		GlobalVariables.m_BoostObjectIndex = 4;
	}
}

public class MissionLastDitchEffort : MissionBase
{
	public MissionLastDitchEffort ()
	{
		
	}

	public MissionLastDitchEffort (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Combo goal with no failure path. LightningFast and Rage run the identical read and test and
	/// differ only in SetEvent.
	/// </summary>
	public override void Execute ()
	{
		// Uses m_MaxComboKill, not a live combo counter, as the value compared with m_ReqCombo.
		m_CurrentCombo = GameStatistics.m_MaxComboKill;
		
		// Example: a value of 8 against m_ReqCombo 8 completes; 7 leaves the mission open.
		if (m_CurrentCombo >= m_ReqCombo) {
			MissionComplete();
		}
	}
	
	/// <summary>
	/// Ice event, walls, index 4. LightningFast uses walls and index 4 with a fire event instead.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 4;
	}
}

public class MissionLawEnforcer : MissionBase
{
	public MissionLawEnforcer ()
	{

	}

	public MissionLawEnforcer (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Kill goal counted from GameStatistics.Behead alone. WitchHunt uses the same counter and test
	/// and differs only in SetEvent.
	/// </summary>
	public override void Execute ()
	{
		// Only beheadings count here, so other kills in the run leave m_CurrentKill unchanged.
		m_CurrentKill = GameStatistics.Behead;

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, walls, index 3, the same as Revenge.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 3;
	}
}

public class MissionLeaveNoWitnesses : MissionBase
{
	public MissionLeaveNoWitnesses ()
	{
	
	}

	public MissionLeaveNoWitnesses (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}

	/// <summary>
	/// Distance goal with a kill-rate condition judged once the distance is reached.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentDistance = GameStatistics.RunDistance;
		// Both values are refreshed on every call before the test, so the rate judged is the one
		// at the call where the distance target is met.
		m_CurrentKillRate = GameStatistics.GetCurrentKillRate ();

		// No outcome is set until the distance target is met; then the rate decides. Example: with
		// m_ReqDistance 1000 and m_ReqKillRate 4, at distance 1000 a rate of 3 fails and a rate of
		// 4 completes.
		if (m_CurrentDistance >= m_ReqDistance) {
			if (m_CurrentKillRate >= m_ReqKillRate)
			{
				MissionComplete();
			}
			else
			{
				MissionFail();
			}
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;

		// The only SetEvent in this file that writes m_DamageDoubledEnemyType; every other mission
		// leaves that field as it finds it.
		GlobalVariables.m_DamageDoubledEnemyType = EnemySubType.HorseArcher;
		GlobalVariables.m_BoostObjectIndex = 4;
	}
}

public class MissionLightningFast : MissionBase
{
	public MissionLightningFast ()
	{
		
	}
	
	public MissionLightningFast (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Combo goal identical to LastDitchEffort's.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentCombo = GameStatistics.m_MaxComboKill;
		
		if (m_CurrentCombo >= m_ReqCombo) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, walls, index 4, the same as ThunderClouds.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;

		GlobalVariables.m_BoostObjectIndex = 4;
	}
}

public class MissionLiveByTheSword : MissionBase
{

	public MissionLiveByTheSword ()
	{
		
	}

	public MissionLiveByTheSword (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		// Marks this mission as melee. SwordsDrawn is the only other mission here that sets this
		// flag, and its Execute also reads the melee-only rate.
		m_IsMelee = true;
	}

	/// <summary>
	/// Same distance-then-rate rule as LeaveNoWitnesses, but with the melee-only rate.
	/// </summary>
	public override void Execute ()
	{
		// Melee-only rate from GetCurrentKillRateByMelee. Example: at the target distance a melee
		// rate of 2 against m_ReqKillRate 3 fails.
		m_CurrentKillRate = GameStatistics.GetCurrentKillRateByMelee ();
		m_CurrentDistance = GameStatistics.RunDistance;

		// Before the distance target, a low rate neither fails nor completes; the rate only
		// matters from the call where distance reaches m_ReqDistance.
		if (m_CurrentDistance >= m_ReqDistance) {
			if (m_CurrentKillRate >= m_ReqKillRate)
			{
				MissionComplete();
			}
			else
			{
				MissionFail();
			}
		}
	}

	/// <summary>
	/// Ice event, walls, index 0, the same three values as PullBack.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 0;
	}
}

public class MissionPassingTheGuards : MissionBase
{
	public MissionPassingTheGuards ()
	{
	}

	public MissionPassingTheGuards (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}

	/// <summary>
	/// Kill goal over a single enemy subtype with no failure path.
	/// </summary>
	public override void Execute ()
	{
		// The foot guards (an older subtype list named Footman, FootKnight and Turk) are this game's Infantry.
		m_CurrentKill = GameStatistics.m_KilledEnemies [(int)EnemySubType.Infantry];

		// Only Infantry kills from the per-subtype array count; other subtypes killed in the run
		// don't add to m_CurrentKill.
		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, obstacles, index 0, matching HeightAdvantage.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		GlobalVariables.m_BoostObjectIndex = 0;
	}
}

public class MissionPerfectStorm : MissionBase
{
	public MissionPerfectStorm ()
	{
		
	}

	public MissionPerfectStorm (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Kill goal that must be reached without taking any damage.
	/// </summary>
	public override void Execute ()
	{
		// Stored before the damage check so the kill progress is current even on the call that
		// fails.
		m_CurrentKill = GameStatistics.GetTotalKillInOneRun ();
		
		// Any damage fails before the kill test runs. Example: 12 kills with 1 damage taken fails,
		// even though 12 >= a requirement of 10.
		if (GameStatistics.TotalDamageTakenCount > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, walls, index 0, as in ScoutingTheLand.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 0;
	}
}

public class MissionPullBack : MissionBase
{
	public MissionPullBack ()
	{
	}

	public MissionPullBack (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Distance goal that fails on damage from the listed enemy sources.
	/// </summary>
	public override void Execute ()
	{
		// Read before the damage check so the distance stays current on a failing call.
		m_CurrentDistance = GameStatistics.RunDistance;
		
		// The sum covers arrows, horsemen, horse warriors and infantry only. Fire, obstacle and
		// trap damage counters are not in this sum, so those hits don't fail this mission.
		if (GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromHorsemanCount + GameStatistics.DamageTakenFromHorseWarriorCount + GameStatistics.DamageTakenFromInfantryCount > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentDistance >= m_ReqDistance) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Ice event, walls, index 0, the same as LiveByTheSword.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 0;
	}
}

public class MissionRage : MissionBase
{
	public MissionRage ()
	{
		
	}

	public MissionRage (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Combo goal identical to LastDitchEffort's.
	/// </summary>
	public override void Execute ()
	{
		// Same m_MaxComboKill read, with completion at m_ReqCombo or above.
		m_CurrentCombo = GameStatistics.m_MaxComboKill;

		if (m_CurrentCombo >= m_ReqCombo) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Index 6 appears only here among the missions in this file.
		GlobalVariables.m_BoostObjectIndex = 6;
	}
}

public class MissionRevenge : MissionBase
{
	public MissionRevenge ()
	{
	}

	public MissionRevenge (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Same distance-then-rate test as LeaveNoWitnesses, using the overall kill rate rather than
	/// the melee one.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentDistance = GameStatistics.RunDistance;
		m_CurrentKillRate = GameStatistics.GetCurrentKillRate ();
		
		// Example: a rate of 5 against m_ReqKillRate 5 at the target distance completes, while 4
		// fails on that call.
		if (m_CurrentDistance >= m_ReqDistance) {
			if (m_CurrentKillRate >= m_ReqKillRate)
			{
				MissionComplete();
			}
			else
			{
				MissionFail();
			}
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;

		// Unlike LeaveNoWitnesses, this uses walls at index 3 and sets no doubled-damage enemy.
		GlobalVariables.m_BoostObjectIndex = 3;
	}
}

public class MissionScoutingTheLand : MissionBase
{
	public MissionScoutingTheLand ()
	{
	}

	public MissionScoutingTheLand (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}

	/// <summary>
	/// Pure distance goal with no failure path, the simplest rule in this file.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentDistance = GameStatistics.RunDistance;

		// Example: distance 499 against m_ReqDistance 500 leaves the mission open; 500 completes.
		if (m_CurrentDistance >= m_ReqDistance) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 0;
	}
}

public class MissionSpellCaster : MissionBase
{
	public MissionSpellCaster ()
	{
		
	}
	
	public MissionSpellCaster (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Kill goal counting only kills outside the four subtracted counters.
	/// </summary>
	public override void Execute ()
	{
		// To exclude melee and ranged sort kills, not related to spell
		m_CurrentKill = GameStatistics.GetTotalKillInOneRun () - (GameStatistics.KillByAxeCount + GameStatistics.KillByBowCount + GameStatistics.KillBySwordCount + GameStatistics.KillByExplosion);

		// Example: 20 total kills minus axe 5, bow 4, sword 6 and explosion 2 leaves 3.
		// KillByFireMassCount and KillByBurningHorsemanCount are not subtracted, so those kills
		// stay in the count.
		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 2;
	}
}

public class MissionStealthAttack : MissionBase
{
	public MissionStealthAttack ()
	{
		
	}
	
	public MissionStealthAttack (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}
	
	/// <summary>
	/// Total-kill goal that fails once any spell has been used in the run. SteelAgainstFire has the
	/// identical Execute and differs only in the event type its SetEvent sets.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentKill = GameStatistics.GetTotalKillInOneRun ();

		// A single spell use fails the run. The return means that kills past m_ReqKill can't
		// complete the mission on that call.
		if (GameStatistics.GetTotalUsedSpellInOneRun() > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}
	
	/// <summary>
	/// Ice event, obstacles, index 5.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		GlobalVariables.m_BoostObjectIndex = 5;
	}
}

public class MissionSteelAgainstFire : MissionBase
{
	public MissionSteelAgainstFire ()
	{
	}
	
	public MissionSteelAgainstFire (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}
	
	/// <summary>
	/// Same no-spell total-kill rule as StealthAttack.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentKill = GameStatistics.GetTotalKillInOneRun ();

		// One spell use (count 1 > 0) fails before the kill test, as in StealthAttack.
		if (GameStatistics.GetTotalUsedSpellInOneRun () > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}
	
	/// <summary>
	/// Fire counterpart of StealthAttack's ice event, with the same obstacle type and index 5.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		GlobalVariables.m_BoostObjectIndex = 5;
	}
}

public class MissionStirringUpTheHornetsNest : MissionBase
{
	public MissionStirringUpTheHornetsNest ()
	{
	}

	public MissionStirringUpTheHornetsNest (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Bow-kill goal with no failure path. WhistlingArrows uses the same count and test, with boost
	/// index 4 instead of 1.
	/// </summary>
	public override void Execute ()
	{
		// Only bow kills count; sword, axe and spell kills leave this value unchanged.
		m_CurrentKill = GameStatistics.KillByBowCount;

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Fire event, obstacles, index 1.
		GlobalVariables.m_BoostObjectIndex = 1;
	}
}

public class MissionSwordsDrawn : MissionBase
{

	public MissionSwordsDrawn ()
	{

	}

	public MissionSwordsDrawn (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		// The second melee mission. Its Execute matches LiveByTheSword's except that distance and
		// rate are read in the other order, which can't change the outcome because both reads come
		// before the test.
		m_IsMelee = true;
	}

	/// <summary>
	/// Example: distance reaches m_ReqDistance with a melee rate of 6 against m_ReqKillRate 5, so
	/// the mission completes.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentDistance = GameStatistics.RunDistance;
		m_CurrentKillRate = GameStatistics.GetCurrentKillRateByMelee ();

		if (m_CurrentDistance >= m_ReqDistance) {
			if (m_CurrentKillRate >= m_ReqKillRate)
			{
				MissionComplete();
			}
			else
			{
				MissionFail();
			}
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 1;
	}

}

public class MissionTakingTheThornyPath : MissionBase
{
	public MissionTakingTheThornyPath ()
	{

	}

	public MissionTakingTheThornyPath (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}

	/// <summary>
	/// Melee-weapon kill goal with no failure path.
	/// </summary>
	public override void Execute ()
	{
		// Sword plus axe kills, e.g. 4 + 3 = 7. Bow kills are neither counted nor a reason to
		// fail.
		m_CurrentKill = GameStatistics.KillBySwordCount + GameStatistics.KillByAxeCount;

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Fire event, obstacles, index 2, shared with ThroughTheSpikes, TreacherousAmbush and
		// UpRootingTheThorns.
		GlobalVariables.m_BoostObjectIndex = 2;
	}
}

public class MissionThroughTheSpikes : MissionBase
{
	public MissionThroughTheSpikes ()
	{

	}

	public MissionThroughTheSpikes (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Distance goal that must be run without obstacle or trap damage. TreacherousAmbush has the
	/// identical Execute and SetEvent.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentDistance = GameStatistics.RunDistance;

		// DamageTakenFromObstacleFire, which HeatIntolerance reads, is not in this sum, so only
		// these two counters fail the mission here.
		if (GameStatistics.DamageTakenFromObstacleCount + GameStatistics.DamageTakenFromTrapCount > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentDistance >= m_ReqDistance) {
			MissionComplete();
		}
	}

	/// <summary>
	/// Fire event, obstacles, index 2.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		GlobalVariables.m_BoostObjectIndex = 2;
	}
}

public class MissionThunderClouds : MissionBase
{
	public MissionThunderClouds ()
	{
		
	}
	
	public MissionThunderClouds (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Kill goal with no failure path.
	/// </summary>
	public override void Execute ()
	{
		// Only burning-horseman kills count. The same counter is a failure trigger in
		// UpRootingTheThorns.
		m_CurrentKill = GameStatistics.KillByBurningHorsemanCount;
		
		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;

		// Fire event, walls, index 4, the same as LightningFast.
		GlobalVariables.m_BoostObjectIndex = 4;
	}
}

public class MissionTreacherousAmbush : MissionBase
{
	public MissionTreacherousAmbush ()
	{
		
	}

	public MissionTreacherousAmbush (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Same rule as ThroughTheSpikes: distance without obstacle or trap damage.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentDistance = GameStatistics.RunDistance;
		
		// One obstacle hit and zero trap hits already give 1 > 0 and fail the run before the
		// distance test.
		if (GameStatistics.DamageTakenFromObstacleCount + GameStatistics.DamageTakenFromTrapCount > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentDistance >= m_ReqDistance) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Fire event, obstacles, index 2, identical to ThroughTheSpikes.
		GlobalVariables.m_BoostObjectIndex = 2;
	}
}

/// <summary>
/// Combo goal where any bow, fire mass, burning horseman or explosion kill fails the mission.
/// On that call the combo check is skipped.
/// </summary>
public class MissionUpRootingTheThorns : MissionBase
{
	public MissionUpRootingTheThorns ()
	{

	}

	public MissionUpRootingTheThorns (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}

	public override void Execute ()
	{
		m_CurrentCombo = GameStatistics.m_MaxComboKill;

		// The shared counters are only read here, so other missions reading GameStatistics see
		// the same values.
		if (GameStatistics.KillByBowCount + GameStatistics.KillByFireMassCount + GameStatistics.KillByBurningHorsemanCount + GameStatistics.KillByExplosion > 0) {
			// Example: a max combo of 10 with one explosion kill lands here and fails, even
			// against m_ReqCombo 5.
			MissionFail();
		} else if (m_CurrentCombo >= m_ReqCombo) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Fire event, obstacles, index 2, the same as TakingTheThornyPath, ThroughTheSpikes and
		// TreacherousAmbush.
		GlobalVariables.m_BoostObjectIndex = 2;
	}
}

public class MissionWhistlingArrows : MissionBase
{
	public MissionWhistlingArrows ()
	{
	}

	public MissionWhistlingArrows (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{
		
	}

	/// <summary>
	/// Bow-kill goal identical to StirringUpTheHornetsNest's.
	/// </summary>
	public override void Execute ()
	{
		// Example: 15 bow kills against m_ReqKill 15 completes.
		m_CurrentKill = GameStatistics.KillByBowCount;

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Fire event, obstacles, index 4.
		GlobalVariables.m_BoostObjectIndex = 4;
	}
}

public class MissionWitchHunt : MissionBase
{
	public MissionWitchHunt ()
	{
	}

	public MissionWitchHunt (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}

	/// <summary>
	/// Beheading goal identical to LawEnforcer's.
	/// </summary>
	public override void Execute ()
	{
		// Example: 9 beheadings against m_ReqKill 10 leave the mission open, and the tenth
		// completes it.
		m_CurrentKill = GameStatistics.Behead;

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}

	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByFire;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Obstacle;
		
		// Fire event, obstacles, index 5, matching HeatIntolerance and SteelAgainstFire.
		GlobalVariables.m_BoostObjectIndex = 5;
	}
}

public class MissionWithoutBloodShed : MissionBase
{
	public MissionWithoutBloodShed ()
	{

	}
	
	public MissionWithoutBloodShed (LocalizationManager.LocalizationKeys nameKey, LocalizationManager.LocalizationKeys descriptionKey, int missionIndex, int gemRewardValue, int coinRewardValue, MissionManager.MissionIndicatorType[] indicators, int reqKill, int reqDistance, int reqKillRate, int reqCombo) : base (nameKey, descriptionKey, missionIndex, gemRewardValue, coinRewardValue, indicators, reqKill, reqDistance, reqKillRate, reqCombo)
	{

	}
	
	/// <summary>
	/// Total-kill goal that fails on any axe, bow or sword kill.
	/// </summary>
	public override void Execute ()
	{
		m_CurrentKill = GameStatistics.GetTotalKillInOneRun ();

		// Any such kill fails, so m_ReqKill must be reached with all three at 0. For example, a
		// total of 6 with no axe, bow or sword kills completes a requirement of 5. KillByExplosion
		// is not part of this check.
		if (GameStatistics.KillByAxeCount + GameStatistics.KillByBowCount + GameStatistics.KillBySwordCount > 0) {
			MissionFail();
			return;
		}

		if (m_CurrentKill >= m_ReqKill) {
			MissionComplete();
		}
	}
	
	/// <summary>
	/// Ice event, walls, index 3, a combination no other mission in this file uses.
	/// </summary>
	public override void SetEvent() {
		GlobalVariables.m_RandomEventType = RandomEventType.HarmedByIce;
		GlobalVariables.m_BoostableObjectType = BoostableObjectType.Wall;
		
		GlobalVariables.m_BoostObjectIndex = 3;
	}
}
