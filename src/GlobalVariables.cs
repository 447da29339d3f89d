/*
 * A static class holding process-wide mutable state that scripts read and write directly, with no
 * accessors or locking: ad timing flags, loading and setup flags, the current game and scene
 * state, references to the active managers and selected equipment, tutorial and restriction flags,
 * and the enums that give these values meaning. Static fields keep their values across Unity scene
 * loads and are reset only when the managed domain reloads, so a flag set in one scene is still
 * set in the next. Most enums use byte storage, so each holds at most 256 members. Several enums
 * alias a name onto an existing value, and code comparing against the alias matches the aliased
 * member.
 */
using UnityEngine;
using System;

public static class GlobalVariables
{
	public static bool m_MissionModeActive = false;

	public static bool m_BannerAdShowed = false;
    public static bool m_BannerClicked = false;

    /// <summary>
    /// All four start at 0 and nothing in this class updates them.
    /// </summary>
    public static float m_LastBannerAdSeenTime = 0;
	public static float m_LastVideoAdSeenTime = 0;
	public static float m_LastInterstitialAdSeenTime = 0;
	public static float m_LastIncentivizedAdSeenTime = 0;

	public static bool m_IsVideoAdFetchStarted = false;
    public static bool m_IsIncentivizesAdFetchStarted = false;

    public static bool m_IncentivizedAdComplete = false;
    public static bool m_IncentivizedAdHide = false;

    public static bool m_FreeResAdButtonWasClosedByMenuUI = false;

    public static float m_AdAvailabilityControlTime = 30f;

    /// <summary>
    /// None is the last member, so its value is 8 rather than 0. An unset AIStates field therefore
    /// reads as Move, not None.
    /// </summary>
    public enum AIStates : byte { Move, AttackPreparation, Attack, Flee, PlayerPassed, Dead, DamageTaken, Freeze, None };

	public enum MarketTabs : byte											{ Sword, Axe, Bow, Arrow, Armor, Horse, HorseArmor };
	public enum CharacterTabs : byte										{ Skills, Spells, Statistics };
	public enum WeaponTypes : byte											{ Sword, Axe, Bow };

	/// <summary>
	/// Each item enum on these lines except MiscItemTypes ends with None, so None equals the number
	/// of real items. For example, SwordTypes.None is 5 and BowTypes.None is 3. Appending an item
	/// raises the value of None.
	/// </summary>
	public enum SwordTypes : byte											{ SteelSword, SwordOfHealing, SwordOfVampire, SwordOfLightingHorseman, SwordOfLich, None };
	public enum AxeTypes : byte												{ SteelAxe, AxeOfMagicShield, AxeOfFireMass, AxeOfFreeze, AxeOfVampire, None };
	public enum BowTypes : byte												{ Ordinary, BowOfLich, BowOfVampire, None };
	public enum MiscItemTypes : byte										{ OrdinaryArrow, ExposiveArrow };
	public enum ArmorTypes : byte											{ Fur, Clothes, LeatherArmor, PaddedArmor, ChainArmor, PlateArmor, FullPlateArmor, None };
	public enum HorseTypes : byte											{ SaddleHorse, Hunter, Charger, WarHorse, HeavyWarHorse, None };
	public enum HorseArmorTypes : byte										{ Saddle, LeatherHorseArmor, ChainHorseArmor, PlateHorseArmor, FullPlateHorseArmor, None };
	/// <summary>
	/// PotionTypes and MiscItemTypes have no None member, so an unset field of either type reads as
	/// its first member (OrdinaryArrow or EnhancedPotionOfMagicShield).
	/// </summary>
	public enum PotionTypes : byte											{ EnhancedPotionOfMagicShield, EnhancedPotionOfHealing, EnhancedPotionOfFiremass, EnhancedPotionOfFreeze, EnhancedPotionOfLightningHorseman, PotionOfResurrection };
	public enum RandomEventTypes : byte										{ Normal, Boost, Reduce };
	public enum BoostableReducableObjectTypes : byte						{ Enemy, Powerup, Damage };
	// Int forms of the two enums above, for the int fields m_RandomEventType and m_BoostableObjectType, under the names
	// StartGameUI, MissionStartUI and Runner use. In BoostableObjectTypes, Enemy is the enemy damage boost (Damage).
	public static class RandomEventType { public const int None = (int)RandomEventTypes.Normal, Bonus = (int)RandomEventTypes.Boost, Trap = (int)RandomEventTypes.Reduce; }
	/// <summary>
	/// Here Enemy is 0, but in BoostableObjectTypes below Enemy is 2. A value written through one
	/// class must be tested with the matching name from the same class.
	/// </summary>
	public static class BoostableObjectType { public const int Enemy = (int)BoostableReducableObjectTypes.Enemy, EnemyDamage = (int)BoostableReducableObjectTypes.Damage; }
	public static class BoostableObjectTypes { public const int EnemyCount = (int)BoostableReducableObjectTypes.Enemy, Enemy = (int)BoostableReducableObjectTypes.Damage; }

	public static float m_AnimationSpeedFactor = 2f;
	public static float m_GlobalSpeedFactor = 3f;

	/// <summary>
	/// These are plain static strings, not const, so any script can reassign them at runtime.
	/// </summary>
	public static String m_MainMenuSceneName = "MainMenu";
	public static String m_GameSceneName = "Game";
	public static String m_FpsCheckSceneName = "FpsCheck";
	public static String m_TransitionSceneName = "Transition";
    public static String m_MissionSceneName = "Missions";

    public static bool m_AppWillGoPause = false;

    /// <summary>
    /// These DateTime fields have no initializer, so they start at DateTime.MinValue until
    /// something assigns them.
    /// </summary>
    public static DateTime m_CurrentTime;

    public static DateTime m_LastFacebookPostTime;
    public static bool m_IsFacebookRewardTaken = false;

    public static DateTime m_LastTwitterPostTime;
    public static bool m_IsTwitterRewardTaken = false;

    // Loading variables
    public static bool m_DataLoaded = false;

    /// <summary>
    /// Each of these flags starts false, and nothing in this class clears it. Once set, a flag
    /// stays set for the rest of the process.
    /// </summary>
    public static bool m_MenuPoolsCretated = false;
    public static bool m_IsSocialManagerCreated = false;
    public static bool m_AssetPoolsCreated = false;
    public static bool m_TilePoolsCreated = false;
    public static bool m_IsMusicManagerCreated = false;
    public static bool m_IsScreenResSetted = false;

    public static bool m_WasFPSChecked = false;
    public static bool m_IsNormalFPS = false;
    public static bool m_IsLowFPS = false;
    public static bool m_InSufficientRam = false;

    public static bool m_WasQualityLevelSetted = false;

    public static bool m_WasSplashShowed = false;

    /// <summary>
    /// m_PrevSceneType starts at MainMenu. m_SceneType and m_NextSceneType have no initializer, so
    /// they start at CheckFps, value 0.
    /// </summary>
    public static SceneTypes m_PrevSceneType = SceneTypes.MainMenu;
    public static SceneTypes m_SceneType;
	public static SceneTypes m_NextSceneType;

    public static bool m_WasAdNetworksInitialized = false;
    public static bool m_IsStartLanguageSetted = false;

    // Game variables
    public static int m_JunctionTileCount;

	/// <summary>
	/// Members can only be appended safely. Inserting one renumbers every later state, including
	/// Missions. Playing is never entered (StateManager returns on it); None and Null name the initial Start.
	/// </summary>
	public enum GameStates : byte											{ Start, StartAnimation, Continue, Tutorial, Pause, WaitingResurrection, Restart, ReturnMainMenu, GameOver, PlayerDeath, GameOverMenu, LoadingGame, MainMenu, Transition, MissionComplete, MissionFail, MissionResult, MissionResultMenu, Missions, Playing, None = Start, Null = Start };
	/// <summary>
	/// Because None and Null both equal Start, a test against GameStates.None is true for this
	/// initial value.
	/// </summary>
	public static GameStates m_CurrentGameState = GameStates.Start;

	public static bool m_IsPoolObjectsInitialized = false;

	/// <summary>
	/// These references stay null until a scene object assigns them. After a scene unloads, they
	/// can still point at destroyed Unity objects, which compare equal to null under Unity's
	/// overloaded equality.
	/// </summary>
	public static PlayerController m_PlayerController;
	public static Runner m_Runner;
	public static Transform m_PlayerTransform;
	public static TileManager m_TileManager;
	public static SpawnManager m_SpawnManager;
    public static SpawnManager2 m_SpawnManager2;
    public static GameManager m_GameManager;
	public static WarriorGameType m_WarriorGameType;
	public static RunnerGameType m_RunnerGameType;

    public static AllData m_AllData;

	/// <summary>
	/// SceneTypes is declared after fields of its type, which C# allows. Its first member,
	/// CheckFps, is the zero value that unset SceneTypes fields take.
	/// </summary>
	public enum SceneTypes : byte 											{ CheckFps, MainMenu, Transition, Game, Missions };

    public static bool m_IsDamageToHorse = false;
    public static int m_RunnerDefaultHealth = 50;
    public static float m_HealthPointPerStat = 2.5f;

    /// <summary>
    /// This is an int rather than RandomEventTypes. Its values come from the RandomEventType
    /// constants above, and the default 0 is None.
    /// </summary>
    public static int m_RandomEventType;

	/// <summary>
	/// The default 0 is not neutral: it equals BoostableObjectType.Enemy and
	/// BoostableObjectTypes.EnemyCount.
	/// </summary>
	public static int m_BoostableObjectType;
	public static int m_BoostObjectIndex;

	public static EnemySubType m_DamageDoubledEnemyType;

	public static AlertUI m_GameSceneAlertUI;
	public static GameObject m_GameSceneAlertUIGO;

	public static bool m_IsResurrectClicked = false;

	public static bool m_InternalPause = false;
    public static bool m_IsFirstTimeResurrect = true;

    public static bool m_IsToggleArrowClicked = false;

    public static bool m_HorseArcherAnimationSetupComplete = false;
    public static bool m_RiderAnimationSetupComplete = false;
    public static bool m_BowAnimationSetupComplete = false;
    public static bool m_FootUnitsWalkAnimationSetupComplete = false;
    public static bool m_FootUnitsRunAnimationSetupComplete = false;
    public static bool m_MountedUnitGallopAnimationSetupComplete = false;
    public static bool m_MagicShieldAnimationEventSetupComplete = false;
    public static bool m_DrawbridgeAnimationSetupComplete = false;

	/// <summary>
	/// These selection references start null and are reassigned as equipment changes. The Transform
	/// and data field of each pair are separate statics, so each must be set on its own.
	/// </summary>
	public static ItemSelection m_ItemSelection;
	public static WeaponData m_CurrentWeaponData;
	public static Transform m_MeleeWeaponEdgeTransform;

	public static Transform m_SelectedSword;
	public static WeaponData m_SelectedSwordData;
	public static Transform m_SelectedAxe;
	public static WeaponData m_SelectedAxeData;
	public static Transform m_SelectedBow;
	public static WeaponData m_SelectedBowData;

	public static Transform m_SelectedArmor;
	public static ArmorData m_SelectedArmorData;

	public static Transform m_SelectedHorse;
	public static HorseData m_SelectedHorseData;
	public static Transform m_SelectedHorseArmor;
	public static HorseArmorData m_SelectedHorseArmorData;

	public static SpellData m_SelectedSpellData;

	public static float m_ChestDistanceReduceFactor;
	public static int m_ExplosiveArrowCount;

	/// <summary>
	/// None is 3, one past the three real stats.
	/// </summary>
	public enum PlayerStats : byte 											{ Health, Strength, Magic, None };

	// GAME BOOL VARIABLES
	public static bool m_IsChangeWeaponForbidden = false;
	public static bool m_IsJumpForbidden = false;
	public static bool m_IsActivateSpellForbidden = false;
	public static bool m_IsDrawWeaponForbidden = false;
	public static bool m_IsThrowArrowForbidden = false;
	public static bool m_IsToggleArrowForbidden = false;

	public static bool m_TutorialMoveLeft = false;
	public static bool m_TutorialMoveRight = false;
	public static bool m_TutorialDrawLeftLow = false;
	public static bool m_TutorialLeftLowAttack = false;
	public static bool m_TutorialDrawLeftHigh = false;
	public static bool m_TutorialLeftHighAttack = false;
	public static bool m_TutorialDrawRightLow = false;
	public static bool m_TutorialRightLowAttack = false;
	public static bool m_TutorialDrawRightHigh = false;
	public static bool m_TutorialRightHighAttack = false;
	public static bool m_TutorialJump = false;
	public static bool m_TutorialUseSpell = false;
	public static bool m_TutorialChangeWeapon = false;
	public static bool m_TutorialThrowArrow = false;
	public static bool m_TutorialToggleArrow = false;

	/// <summary>
	/// These arrays start null and must be allocated before they are indexed.
	/// </summary>
	public static int[] m_CurrentAchievemens;

	public static String m_PurchasingItemId;
	public static int[] m_PurchasedItemCounts;
	public static bool m_PurchasedItemCountsLoaded = false;
	public static bool m_IsReclaimPurchasedItems = false;
	public static bool m_IsDataThreeSavingRetry = false;

	public static bool m_EnhancedMagicShield = false;
	public static bool m_EnhancedHealing = false;
	public static bool m_EnhancedFireMass = false;
	public static bool m_EnhancedFreeze = false;
	public static bool m_EnhancedLightningHorseman = false;

	// GAME FLOAT VARIABLES
	public static float m_ManaIncreaseRatio = 1.5f;
	public static float m_ManaIncreaseRatioPerStat = 0.1f;

	/// <summary>
	/// The first five members share names and order with SpellTypes, so MagicShield through
	/// LightningHorseman are 0 to 4 in both. None differs: it is 7 here and 5 in SpellTypes.
	/// </summary>
	public enum WeaponSpecialAbilityTypes : byte							{ MagicShield, Healing, FireMass, Freeze, LightningHorseman, BloodDrain, ManaDrain, None };
	public enum SpellTypes : byte											{ MagicShield, Healing, FireMass, Freeze, LightningHorseman, None };

	public enum AchievementBuyItemType : byte								{ BuySword, BuyAxe, BuyBow, BuyArmor, BuyHorse, BuyHorseArmor };
	/// <summary>
	/// TotalDistance is an alias of TotalRun, value 0, so the two names cannot be told apart at
	/// runtime.
	/// </summary>
	public enum AchievementGoal : byte										{ TotalRun, SingleRun, TotalKill, SingleKill, TotalBehead, SingleBehead, TotalScore, SingleScore, ReachLevel, BuyItem, SpellLevel, Combo, JustFireDamage, DontKillInfantry, DontKillArcher, DontKillTrapper, DontKillHorseman, JustArrowDamage, PureWarrior, DontUseMeleeWeapon, PureArcher, FireballSpecialist, LightningSpecialist, JustObstacleDamage, JustTrapDamage, JustInfantryDamage, JustHorsemanDamage, JustHorseWarriorDamage, DontTakeAnyPowerup, TotalDistance = TotalRun };
	public enum AchievementRewardType : byte								{ None, Coin, Gem };
	/// <summary>
	/// None aliases Hidden, so an unset state and a hidden achievement hold the same value, 0.
	/// </summary>
	public enum AchievementStates : byte									{ Hidden, RevealNotSended, RevealSended, CompleteNotSended, CompleteSended, None = Hidden };
	// Enemy kinds named by the "don't kill" achievements; the values index GameStatistics.m_KilledEnemies like EnemySubType.
	public enum Faction : byte												{ Infantry = (byte)EnemySubType.Infantry, Archer = (byte)EnemySubType.Archer, Trapper = (byte)EnemySubType.Trapper, Horseman = (byte)EnemySubType.Horseman };
	/// <summary>
	/// There are 72 real members, so None is 72. There are six BuyItem tiers, the same number as
	/// AchievementBuyItemType has members.
	/// </summary>
	public enum AchievementTypes : byte										{ TotalRun1, TotalRun2, TotalRun3, TotalRun4, SingleRun1, SingleRun2, SingleRun3, SingleRun4, TotalKillEnemy1, TotalKillEnemy2, TotalKillEnemy3, TotalKillEnemy4, SingleKillEnemy1, SingleKillEnemy2, SingleKillEnemy3, SingleKillEnemy4, TotalBehead1, TotalBehead2, TotalBehead3, TotalBehead4, SingleBehead1, SingleBehead2, SingleBehead3, SingleBehead4, TotalScore1, TotalScore2, TotalScore3, TotalScore4, TotalScore5, SingleScore1, SingleScore2, SingleScore3, SingleScore4, SingleScore5, ReachLevel1, ReachLevel2, ReachLevel3, ReachLevel4, ReachLevel5, BuyItem1, BuyItem2, BuyItem3, BuyItem4, BuyItem5, BuyItem6, SpellMaxLevel1, SpellMaxLevel2, SpellMaxLevel3, SpellMaxLevel4, SpellMaxLevel5, SingleCombo1, SingleCombo2, SingleCombo3, SingleCombo4, SingleCombo5, JustFireDamage, DontKillInfantry, DontKillArcher, DontKillTrapper, DontKillHorseman, JustArrowDamage, PureWarrior, DontUseMeleeWeapon, PureArcher, FireballSpecialist, LightningSpecialist, JustObstacleDamage, JustTrapDamage, JustInfantryDamage, JustHorsemanDamage, JustHorseWarriorDamage, DontTakeAnyPowerup, None };

	public enum InAppItemType : byte										{ SmallGold, MediumGold, LargeGold, XLargeGold, SmallGem, MediumGem, LargeGem, XLargeGem, CoinDoubler, RemoveAds };
	public enum InAppType : byte											{ Gold, Gem, NonConsumable };

	/// <summary>
	/// This value is read once, when the class's static fields are first initialized. Later changes
	/// to the platform path are not reflected.
	/// </summary>
	public static String m_ApplicationPath = Application.persistentDataPath;
	public static String m_CapturedImageName = "GameOverImage.png";

	/* THESE PARAMETERS ARE NOT CHANGABLE */
	public static bool m_CanSave = true;
	public static float m_SavingTime = 15f;
	public static float m_SlowMotionTimeScale = 0.1f;
	/// <summary>
	/// Float division gives about 0.0333. Written as 1/30 with integers, it would be 0.
	/// </summary>
	public static float m_FixedDeltaTimeScaleFactor = (1f/30f);
	/* THESE PARAMETERS ARE NOT CHANGABLE */

	public static String m_ScoreLeaderboardIdIOS = "ArcaneKnightLb_Score";
	public static String m_KillLeaderboardIdIOS = "ArcaneKnightLb_KillCount";
	public static String m_DistanceLeaderboardIdIOS = "ArcaneKnightLb_Distance";
	public static String m_ScoreLeaderboardIdAndroid = "YOUR_ANDROID_SCORE_LEADERBOARD_ID";
	public static String m_KillLeaderboardIdAndroid = "YOUR_ANDROID_KILL_LEADERBOARD_ID";
	public static String m_DistanceLeaderboardIdAndroid = "YOUR_ANDROID_DISTANCE_LEADERBOARD_ID";

	/// <summary>
	/// The iOS interval is a float of hours, while the Android interval is an int of the same 24.
	/// </summary>
	public static int m_LaunchCountForReview = 4;
	public static float m_HoursBetweenPromptsForReview = 24f;
	public static int m_HourseBetweenPromptsForAndroidReview = 24;
	public static String m_ItunesAppId = "YOUR_ITUNES_APP_ID";
}
