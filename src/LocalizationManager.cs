/*
 * Loads a per-language text file from Unity Resources and parses it into a key/value hashtable
 * that UI code reads using the names of LocalizationKeys members. At startup, GetLanguageAtStart
 * uses the language saved in PlayerPrefs, or else maps the device language, and passes it to
 * GetLanguage. GetLanguage loads "Languages/Language-<name>" and falls back to English when that
 * file is missing or loading throws. Both paths end in GetText, which rebuilds HtLanguage and sets
 * IsLanguageSetted, so every lookup needs one of these loads to have run first. The chosen
 * language is saved as its integer enum value under "SelectedLanguage".
 */
using UnityEngine;
using System.IO;
using System.Collections;


public static class LocalizationManager {

	/// <summary>
	/// Only member names matter for lookups, because callers such as LocalizedText turn a member
	/// into its key with ToString. Each name must match a "key=" line in the language files
	/// exactly, character for character, or the lookup finds nothing. Renaming a member silently
	/// breaks its text, while renumbering does not affect the lookup.
	/// </summary>
	public enum LocalizationKeys 
	{
		/// <summary>
		/// None is the value LocalizedText.m_Key starts with, so an unset label looks up the key
		/// "None" and changes nothing unless a file defines it.
		/// </summary>
		None=0,
		MM_StartButton=1,
		MM_MarketButton=2,
		MM_CharacterButton=3,
		MM_SettingsButton=4,
		MM_AchievementsButton=5,
		MM_LeaderboardButton=6,
		MM_GemAndCoinsButton=7,
		MM_CreditsButton=8,
		Market_Swords_SteelSwordName=9,
		Market_Sword_SteelSwordInfo=10,
		Market_Sword_HealingSwordName=11,
		Market_Sword_HealingSwordInfo=12,
		Market_Sword_VampiricSwordName=13,
		Market_Sword_VampiricSwordInfo=14,
		Market_Sword_LightningName=15,
		Market_Sword_LightningInfo=16,
		Market_Sword_LichName=17,
		Market_Sword_LichInfo=18,
		Market_Armors_ClothesName=19,
		Market_Armors_ClothesInfo=20,
		Market_Armors_FurName=21,
		Market_Armors_FurInfo=22,
		Market_Armors_LeatherArmorName=23,
		Market_Armors_LeatherArmorInfo=24,
		Market_Armors_PaddedArmorName=25,
		Market_Armors_PaddedArmorInfo=26,
		Market_Armors_ChainArmorName=27,
		Market_Armors_ChainArmorInfo=28,
		Market_Armors_PlateArmorName=29,
		Market_Armors_PlateArmorInfo=30,
		Market_Armors_FullPlateArmorName=31,
		Market_Armors_FullPlateArmorInfo=32,
		Market_Horses_SaddleHorseName=33,
		Market_Horses_SaddleHorseInfo=34,
		Market_Horses_HunterHorseName=35,
		Market_Horses_HunterHorseInfo=36,
		Market_Horses_ChargerHorseName=37,
		Market_Horses_ChargerHorseInfo=38,
		Market_Horses_WarHorseName=39,
		Market_Horses_WarHorseInfo=40,
		Market_Horses_HeavyWarHorseName=41,
		Market_Horses_HeavyWarHorseInfo=42,
		Market_HorseArmors_SaddleName=43,
		Market_HorseArmors_SaddleInfo=44,
		Market_HorseArmors_LeatherName=45,
		Market_HorseArmors_LeatherInfo=46,
		Market_HorseArmors_ChainName=47,
		Market_HorseArmors_ChainInfo=48,
		Market_HorseArmors_PlateName=49,
		Market_HorseArmors_PlateInfo=50,
		Market_HorseArmors_FullPlateName=51,
		Market_HorseArmors_FullPlateInfo=52,
		Market_Axes_StellAxeName=53,
		Market_Axes_StellAxeInfo=54,
		Market_Axes_ShieldAxeName=55,
		Market_Axes_ShieldAxeInfo=56,
		Market_Axes_FireAxeName=57,
		Market_Axes_FireAxeInfo=58,
		Market_Axes_FreezeAxeName=59,
		Market_Axes_FreezeAxeInfo=60,
		Market_Axes_VampiricAxeName=61,
		Market_Axes_VampiricAxeInfo=62,
		Market_Bows_LongbowName=63,
		Market_Bows_LongbowInfo=64,
		Market_Bows_BowOfLichName=65,
		Market_Bows_BowOfLichInfo=66,
		Market_Bows_BowOfVampireName=67,
		Market_Bows_BowOfVampireInfo=68,
		Market_Arrows_BroadheadName=69,
		Market_Arrows_BroadheadInfo=70,
		Market_Arrows_ExplosiveName=71,
		Market_Arrows_ExplosiveInfo=72,
		Character_Skills_ManaIncrease=73,
		Character_Skills_ArmorRating=74,
		Character_Skills_HP=75,
		Character_Skills_Level=76,
		Character_Skills_Score=77,
		Character_Skills_Health=78,
		Character_Skills_Strength=79,
		Character_Skills_Magic=80,
		Character_Skills_MeleeBonus=81,
		Character_Skills_RangedBonus=82,
		Character_Skills_WeaponAbility_BloodDrain=83,
		Character_Skills_WeaponAbility_ManaDrain=84,
		Character_Skills_WeaponAbility_Fireball=85,
		Character_Skills_WeaponAbility_Freeze=86,
		Character_Skills_WeaponAbility_Healing=87,
		Character_Skills_WeaponAbility_Lightning=88,
		Character_Skills_WeaponAbility_MagicShield=89,
		Menu_Buttons_Equip=90,
		Menu_Buttons_Unequip=91,
		Menu_Buttons_Equipped=92,
		Menu_Buttons_Req=93,
		Character_Spells_CurrentLevel=94,
		Character_Spells_NextLevel=95,
		Character_Spells_NameSuffix=96,
		Character_Spells_MagicShield_SpellName=97,
		Character_Spells_MagicShield_SpellInfo=98,
		Character_Spells_MagicShield_SpellLevelInfo=99,
		Character_Spells_Heal_SpellName=100,
		Character_Spells_Heal_SpellInfo=101,
		Character_Spells_Heal_SpellLevelInfo=102,
		Character_Spells_Fireball_SpellName=103,
		Character_Spells_Fireball_SpellInfo=104,
		Character_Spells_Fireball_SpellLevelInfo=105,
		Character_Spells_Freeze_SpellName=106,
		Character_Spells_Freeze_SpellInfo=107,
		Character_Spells_Freeze_SpellLevelInfo=108,
		Character_Spells_Lightning_SpellName=109,
		Character_Spells_Lightning_SpellInfo=110,
		Character_Spells_Lightning_SpellLevelInfo=111,
		Character_Statistics_MaxKill=112,
		Character_Statistics_MaxDistance=113,
		Character_Statistics_MaxBehead=114,
		Character_Statistics_MaxKillRate=115,
		Character_Statistics_TotalKill=116,
		Character_Statistics_TotalDistance=117,
		Character_Statistics_TotalBehead=118,
		Character_Statistics_AvarageKillRate=119,
		Settings_Music=120,
		Settings_Sound=121,
		Settings_Sesitivity=122,
		Settings_ShowTutorial=123,
		InApp_Golds_Small_Info=124,
		InApp_Golds_Medium_Info=125,
		InApp_Golds_Large_Info=126,
		InApp_Golds_XLarge_Info=127,
		InApp_Gems_Small_Info=128,
		InApp_Gems_Medium_Info=129,
		InApp_Gems_Large_Info=130,
		InApp_Gems_XLarge_Info=131,
		InApp_RemoveAds_Info=132,
		InApp_CoinDoubler_Info=133,
		InApp_RestorePurchases=134,
		General_EnemyNames_Pikeman=135,
		General_EnemyNames_Spearman=136,
		General_EnemyNames_Trapper=137,
		General_EnemyNames_Lancer=138,
		General_EnemyNames_MountedSpearman=139,
		General_EnemyNames_Mage=140,
		General_EnemyNames_MountedWarrior=141,
		InGameMenu_NewKillRecord=142,
		InGameMenu_NewDistanceRecord=143,
		InGameMenu_WaitingResurrection_ResurrectButton=144,
		InGameMenu_WaitingResurrection_SkipButton=145,
		InGameMenu_WaitingResurrection_FreeResurrect=146,
		InGameMenu_GameOver_Score=147,
		InGameMenu_GameOver_Kill=148,
		InGameMenu_GameOver_KillRate=149,
		InGameMenu_GameOver_Distance=150,
		InGameMenu_GameOver_Reward=151,
		InGameMenu_GameOver_Achievements=152,
		InGameMenu_GameOver_DoYouWantToContinue_Message=153,
		InGameMenu_GameOver_CurrentScoreWillBePosted_Title=154,
		InGameMenu_GameOver_CoinDoublerVideo_Title=155,
		InGameMenu_GameOver_CoinDoublerVideo_Message=156,
		InGameMenu_Tutorial_Move_Start=157,
		InGameMenu_Tutorial_Move_Info=158,
		InGameMenu_Tutorial_Move_Complete=159,
		InGameMenu_Tutorial_RightAttack_Start=160,
		InGameMenu_Tutorial_RightAttack_Right=161,
		InGameMenu_Tutorial_RightAttack_UpDown=162,
		InGameMenu_Tutorial_RightAttack_Complete=163,
		InGameMenu_Tutorial_LeftAttack_Start=164,
		InGameMenu_Tutorial_LeftAttack_Left=165,
		InGameMenu_Tutorial_LeftAttack_UpDown=166,
		InGameMenu_Tutorial_LeftAttack_Complete=167,
		InGameMenu_Tutorial_Jump_Start=168,
		InGameMenu_Tutorial_Jump_Info=169,
		InGameMenu_Tutorial_Jump_Complete=170,
		InGameMenu_Tutorial_UseSpell_Start=171,
		InGameMenu_Tutorial_UseSpell_TakeSpell=172,
		InGameMenu_Tutorial_UseSpell_UseSpell=173,
		InGameMenu_Tutorial_UseSpell_Complete=174,
		InGameMenu_Tutorial_ChangeWeapon_Start=175,
		InGameMenu_Tutorial_ChangeWeapon_Info=176,
		InGameMenu_Tutorial_ChangeWeapon_Complete=177,
		InGameMenu_Tutorial_ThrowArrow_Start=178,
		InGameMenu_Tutorial_ThrowArrow_Info=179,
		InGameMenu_Tutorial_ThrowArrow_ChangeType=180,
		InGameMenu_Tutorial_ThrowArrow_Complete=181,
		Achievements_TotalRun1_Name=182,
		Achievements_TotalRun1_Description=183,
		Achievements_TotalRun2_Name=184,
		Achievements_TotalRun2_Description=185,
		Achievements_TotalRun3_Name=186,
		Achievements_TotalRun3_Description=187,
		Achievements_TotalRun4_Name=188,
		Achievements_TotalRun4_Description=189,
		Achievements_SingleRun1_Name=190,
		Achievements_SingleRun1_Description=191,
		Achievements_SingleRun2_Name=192,
		Achievements_SingleRun2_Description=193,
		Achievements_SingleRun3_Name=194,
		Achievements_SingleRun3_Description=195,
		Achievements_SingleRun4_Name=196,
		Achievements_SingleRun4_Description=197,
		Achievements_TotalKillEnemy1_Name=198,
		Achievements_TotalKillEnemy1_Description=199,
		Achievements_TotalKillEnemy2_Name=200,
		Achievements_TotalKillEnemy2_Description=201,
		Achievements_TotalKillEnemy3_Name=202,
		Achievements_TotalKillEnemy3_Description=203,
		Achievements_TotalKillEnemy4_Name=204,
		Achievements_TotalKillEnemy4_Description=205,
		Achievements_SingleKillEnemy1_Name=206,
		Achievements_SingleKillEnemy1_Description=207,
		Achievements_SingleKillEnemy2_Name=208,
		Achievements_SingleKillEnemy2_Description=209,
		Achievements_SingleKillEnemy3_Name=210,
		Achievements_SingleKillEnemy3_Description=211,
		Achievements_SingleKillEnemy4_Name=212,
		Achievements_SingleKillEnemy4_Description=213,
		Achievements_TotalBehead1_Name=214,
		Achievements_TotalBehead1_Description=215,
		Achievements_TotalBehead2_Name=216,
		Achievements_TotalBehead2_Description=217,
		Achievements_TotalBehead3_Name=218,
		Achievements_TotalBehead3_Description=219,
		Achievements_TotalBehead4_Name=220,
		Achievements_TotalBehead4_Description=221,
		Achievements_SingleBehead1_Name=222,
		Achievements_SingleBehead1_Description=223,
		Achievements_SingleBehead2_Name=224,
		Achievements_SingleBehead2_Description=225,
		Achievements_SingleBehead3_Name=226,
		Achievements_SingleBehead3_Description=227,
		Achievements_SingleBehead4_Name=228,
		Achievements_SingleBehead4_Description=229,
		Achievements_TotalScore1_Name=230,
		Achievements_TotalScore1_Description=231,
		Achievements_TotalScore2_Name=232,
		Achievements_TotalScore2_Description=233,
		Achievements_TotalScore3_Name=234,
		Achievements_TotalScore3_Description=235,
		Achievements_TotalScore4_Name=236,
		Achievements_TotalScore4_Description=237,
		Achievements_TotalScore5_Name=238,
		Achievements_TotalScore5_Description=239,
		Achievements_SingleScore1_Name=240,
		Achievements_SingleScore1_Description=241,
		Achievements_SingleScore2_Name=242,
		Achievements_SingleScore2_Description=243,
		Achievements_SingleScore3_Name=244,
		Achievements_SingleScore3_Description=245,
		Achievements_SingleScore4_Name=246,
		Achievements_SingleScore4_Description=247,
		Achievements_SingleScore5_Name=248,
		Achievements_SingleScore5_Description=249,
		Achievements_ReachLevel1_Name=250,
		Achievements_ReachLevel1_Description=251,
		Achievements_ReachLevel2_Name=252,
		Achievements_ReachLevel2_Description=253,
		Achievements_ReachLevel3_Name=254,
		Achievements_ReachLevel3_Description=255,
		Achievements_ReachLevel4_Name=256,
		Achievements_ReachLevel4_Description=257,
		Achievements_ReachLevel5_Name=258,
		Achievements_ReachLevel5_Description=259,
		Achievements_BuyItem1_Name=260,
		Achievements_BuyItem1_Description=261,
		Achievements_BuyItem2_Name=262,
		Achievements_BuyItem2_Description=263,
		Achievements_BuyItem3_Name=264,
		Achievements_BuyItem3_Description=265,
		Achievements_BuyItem4_Name=266,
		Achievements_BuyItem4_Description=267,
		Achievements_BuyItem5_Name=268,
		Achievements_BuyItem5_Description=269,
		Achievements_BuyItem6_Name=270,
		Achievements_BuyItem6_Description=271,
		Achievements_SpellLevel1_Name=272,
		Achievements_SpellLevel1_Description=273,
		Achievements_SpellLevel2_Name=274,
		Achievements_SpellLevel2_Description=275,
		Achievements_SpellLevel3_Name=276,
		Achievements_SpellLevel3_Description=277,
		Achievements_SpellLevel4_Name=278,
		Achievements_SpellLevel4_Description=279,
		Achievements_SpellLevel5_Name=280,
		Achievements_SpellLevel5_Description=281,
		Achievements_SingleCombo1_Name=282,
		Achievements_SingleCombo1_Description=283,
		Achievements_SingleCombo2_Name=284,
		Achievements_SingleCombo2_Description=285,
		Achievements_SingleCombo3_Name=286,
		Achievements_SingleCombo3_Description=287,
		Achievements_SingleCombo4_Name=288,
		Achievements_SingleCombo4_Description=289,
		Achievements_SingleCombo5_Name=290,
		Achievements_SingleCombo5_Description=291,
		Achievements_JustFireDamage_Name=292,
		Achievements_JustFireDamage_Description=293,
		Achievements_DontKillInfantry_Name=294,
		Achievements_DontKillInfantry_Description=295,
		Achievements_DontKillArcher_Name=296,
		Achievements_DontKillArcher_Description=297,
		Achievements_DontKillTrapper_Name=298,
		Achievements_DontKillTrapper_Description=299,
		Achievements_DontKillHorseman_Name=300,
		Achievements_DontKillHorseman_Description=301,
		Achievements_JustArrowDamage_Name=302,
		Achievements_JustArrowDamage_Description=303,
		Achievements_PureWarrior_Name=304,
		Achievements_PureWarrior_Description=305,
		Achievements_DontUseMeleeWeapon_Name=306,
		Achievements_DontUseMeleeWeapon_Description=307,
		Achievements_PureArcher_Name=308,
		Achievements_PureArcher_Description=309,
		Achievements_FireballSpecialist_Name=310,
		Achievements_FireballSpecialist_Description=311,
		Achievements_LightningSpecialist_Name=312,
		Achievements_LightningSpecialist_Description=313,
		Achievements_JustObstacleDamage_Name=314,
		Achievements_JustObstacleDamage_Description=315,
		Achievements_JustTrapDamage_Name=316,
		Achievements_JustTrapDamage_Description=317,
		Achievements_JustInfantryDamage_Name=318,
		Achievements_JustInfantryDamage_Description=319,
		Achievements_JustHorsemanDamage_Name=320,
		Achievements_JustHorsemanDamage_Description=321,
		Achievements_JustHorseWarrior_Name=322,
		Achievements_JustHorseWarrior_Description=323,
		Achievements_DontTakeAnyPowerup_Name=324,
		Achievements_DontTakeAnyPowerup_Description=325,
		InApp_CouldNotConnectToStore=326,
		StartGameUI_StartButton=327,
		StartGameUI_CancelButton=328,
		MM_InAppPopup_Title_Gold=329,
		MM_InAppPopup_Title_Gem=330,
		MM_InAppPopup_Message=331,
		InGame_GameOver_TwitterLoginFailed=332,
		InGame_GameOver_FacebookLoginFailed=333,
		StartGameUI_DamageIncrease=334,
		StartGameUI_CountIncrease=335,
		StartGameUI_CountDecrease=336,
		Settings_Language=337,
		InGameMenu_GameOver_LevelUp=338,
		InGameMenu_GameOver_LevelupPopup_Info=339,
		InGameMenu_GameOver_LevelupPopup_Reward=340,
		CheckScene_TapScreenToContinue=341,
		InGameMenu_Tutorial_YouAreReady=342,
		Transtion_Loading=343,
		InGameMenu_Combo=344,
		MM_MissionMode=345,
		General_RewardType_Coin=346,
		General_RewardType_Coin_Plural=347,
		General_RewardType_Gem=348,
		General_RewardType_Gem_Plural=349,
		Missions_Complete=350,
		Missions_Fail=351,
		Missions_AWAKENING_Name=352,
		Mission_AWAKENING_Desc=353,
		Mission_SCOUTINGTHELAND_Name=354,
		Mission_SCOUTINGTHELAND_Desc=355,
		Mission_AGAINSTTHETIDE_Name=356,
		Mission_AGAINSTTHETIDE_Desc=357,
		MissionStartUI_Mission=358,
		General_Story=359,
		Mission_STIRRINGUPTHEHORNETSNEST_Name=360,
		Mission_STIRRINGUPTHEHORNETSNEST_Desc=361,
		Mission_RAGE_Name=362,
		Mission_RAGE_Desc=363,
		Mission_FLAMMABLECARGO_Name=364,
		Mission_FLAMMABLECARGO_Desc=365,
		Mission_CLEARINGTHEWAY_Name=366,
		Mission_CLEARINGTHEWAY_Desc=367,
		Mission_ARSONIST_Name=368,
		Mission_ARSONIST_Desc=369,
		Mission_EARLYWINTER_Name=370,
		Mission_EARLYWINTER_Desc=371,
		Mission_TAKINGTHETHORNYPATH_Name=372,
		Mission_TAKINGTHETHORNYPATH_Desc=373,
		Mission_ACLEARMESSAGE_Name=374,
		Mission_ACLEARMESSAGE_Desc=375,
		Mission_STEALTHATTACK_Name=376,
		Mission_STEALTHATTACK_Desc=377,
		Mission_TREACHEROUSAMBUSH_Name=378,
		Mission_TREACHEROUSAMBUSH_Desc=379,
		Mission_LIGHTNINGFAST_Name=380,
		Mission_LIGHTNINGFAST_Desc=381,
		Mission_CAVALRYRAID_Name=382,
		Mission_CAVALRYRAID_Desc=383,
		Mission_WHISTLINGARROWS_Name=384,
		Mission_WHISTLINGARROWS_Desc=385,
		Mission_PULLBACK_Name=386,
		Mission_PULLBACK_Desc=387,
		Mission_REVENGE_Name=388,
		Mission_REVENGE_Desc=389,
		Mission_SPELLCASTER_Name=390,
		Mission_SPELLCASTER_Desc=391,
		Mission_CHANGETACTICS_Name=392,
		Mission_CHANGETACTICS_Desc=393,
		Mission_BRAVEMENRUN_Name=394,
		Mission_BRAVEMENRUN_Desc=395,
		Mission_DEADLYPURSUIT_Name=396,
		Mission_DEADLYPURSUIT_Desc=397,
		Mission_ALASTDITCHEFFORT_Name=398,
		Mission_ALASTDITCHEFFORT_Desc=399,
		Mission_FARFROMHOME_Name=400,
		Mission_FARFROMHOME_Desc=401,
		Mission_WITCHHUNT_Name=402,
		Mission_WITCHHUNT_Desc=403,
		Mission_HEIGHTADVANTAGE_Name=404,
		Mission_HEIGHTADVANTAGE_Desc=405,
		Mission_DARKCLOUDSONTHEHORIZON_Name=406,
		Mission_DARKCLOUDSONTHEHORIZON_Desc=407,
		Mission_LEAVENOWITNESSES_Name=408,
		Mission_LEAVENOWITNESSES_Desc=409,
		Mission_HEATINTOLERANCE_Name=410,
		Mission_HEATINTOLERANCE_Desc=411,
		Mission_LIVEBYTHESWORD_Name=412,
		Mission_LIVEBYTHESWORD_Desc=413,
		Mission_DIEBYTHESWORD_Name=414,
		Mission_DIEBYTHESWORD_Desc=415,
		Mission_FROZENLANDS_Name=416,
		Mission_FROZENLANDS_Desc=417,
		Mission_CHASINGTHESWARM_Name=418,
		Mission_CHASINGTHESWARM_Desc=419,
		Mission_BURNINGLANDS_Name=420,
		Mission_BURNINGLANDS_Desc=421,
		Mission_PERFECTSTORM_Name=422,
		Mission_PERFECTSTORM_Desc=423,
		Mission_THROUGHTHESPIKES_Name=424,
		Mission_THROUGHTHESPIKES_Desc=425,
		Mission_WITHOUTBLOODSHED_Name=426,
		Mission_WITHOUTBLOODSHED_Desc=427,
		Mission_STEELAGAINSTFIRE_Name=428,
		Mission_STEELAGAINSTFIRE_Desc=429,
		Mission_THUNDERCLOUDS_Name=430,
		Mission_THUNDERCLOUDS_Desc=431,
		Mission_SWORDSDRAWN_Name=432,
		Mission_SWORDSDRAWN_Desc=433,
		Mission_FRAGILEARTIFACTS_Name=434,
		Mission_FRAGILEARTIFACTS_Desc=435,
		Mission_LAWENFORCER_Name=436,
		Mission_LAWENFORCER_Desc=437,
		Mission_PASSINGTHEGUARDS_Name=438,
		Mission_PASSINGTHEGUARDS_Desc=439,
		Mission_UPROOTINGTHETHORNS_Name=440,
		Mission_UPROOTINGTHETHORNS_Desc=441,
		Mission_DANGEROUSLYCLOSE_Name=442,
		Mission_DANGEROUSLYCLOSE_Desc=443,
		Mission_EVASIONANDAGGRESSION_Name=444,
		Mission_EVASIONANDAGGRESSION_Desc=445,
		Mission_INEVITABLEENDING_Name=446,
		Mission_INEVITABLEENDING_Desc=447,
		Mission_ERADICATION_Name=448,
		Mission_ERADICATION_Desc=449,
		Mission_BLASTSINSUCCESSION_Name=450,
		Mission_BLASTSINSUCCESSION_Desc=451,
		Mission_FINALEXECUTION_Name=452,
		Mission_FINALEXECUTION_Desc=453,
	}
	/// <summary>
	/// Each member name becomes the resource file suffix, for example Turkish gives
	/// "Languages/Language-Turkish". The implicit integer values (English=0 through Spanish=8) are
	/// what PlayerPrefs stores, so reordering members changes which language a saved preference
	/// selects.
	/// </summary>
	public enum SupportedLanguages {English,Turkish,Russian,Chinese,German,Polish,French,Italian,Spanish};
	/// <summary>
	/// Becomes true at the end of the first successful GetText and is never set back to false here.
	/// </summary>
	public static bool IsLanguageSetted=false;
	static SystemLanguage _SystemLanguage;
	/// <summary>
	/// Updated by GetSystemLanguage, GetLanguage and SetDefaultLanguage. LocalizedText polls it
	/// every frame and redraws its label when it differs from the language the label was last drawn
	/// in.
	/// </summary>
	public static SupportedLanguages m_CurrentLanguage;
	/// <summary>
	/// Fallback used whenever the requested language file cannot be loaded.
	/// </summary>
	static SupportedLanguages _DefaultLanguage=SupportedLanguages.English;
	/// <summary>
	/// Path relative to a Resources folder, without extension. GetLanguage and SetDefaultLanguage
	/// append "-" and the enum name.
	/// </summary>
	static string _FilePrefix="Languages/Language";
	/// <summary>
	/// Shared between the loaders and GetText. Whichever method runs last must assign it before
	/// GetText reads its text.
	/// </summary>
	static TextAsset textAsset;
	/// <summary>
	/// Null until the first GetText and replaced with a new table on every load. Code that keeps a
	/// reference to an older table will not see a language change.
	/// </summary>
	public static Hashtable HtLanguage;
	public static Hashtable SupportedLanguagesNames;
	/// <summary>
	/// Creates a fresh table on each call, so calling it again replaces the old table rather than
	/// failing on duplicate Add calls.
	/// </summary>
	public static  void CreateLanguagesNames()
	{
		SupportedLanguagesNames=new Hashtable();
		SupportedLanguagesNames.Add(SupportedLanguages.English,"English");
		SupportedLanguagesNames.Add(SupportedLanguages.Turkish,"Türkçe");
		SupportedLanguagesNames.Add(SupportedLanguages.Russian,"Pусский");
		SupportedLanguagesNames.Add(SupportedLanguages.Chinese,"中文");
		SupportedLanguagesNames.Add(SupportedLanguages.German,"Deutsche");
		SupportedLanguagesNames.Add(SupportedLanguages.Polish,"Polskie");
		SupportedLanguagesNames.Add(SupportedLanguages.French,"Français");
		SupportedLanguagesNames.Add(SupportedLanguages.Italian,"İtaliano");
		SupportedLanguagesNames.Add(SupportedLanguages.Spanish,"Español");
	}
	/// <summary>
	/// A stored value of -1 counts as no saved choice. Any other stored integer is cast without a
	/// range check. An undefined value such as 12 makes ToString produce "12", so the path
	/// "Languages/Language-12" loads nothing and GetLanguage falls back to English.
	/// </summary>
	public static void GetLanguageAtStart()
	{
		if(PlayerPrefs.HasKey("SelectedLanguage") && PlayerPrefs.GetInt("SelectedLanguage")!=-1)
		{
			GetLanguage((SupportedLanguages)PlayerPrefs.GetInt("SelectedLanguage"));
		}
		else
		{
			// GetSystemLanguage writes m_CurrentLanguage, which is then passed back in as the
			// language to load.
			GetSystemLanguage();
			GetLanguage(m_CurrentLanguage);
		}
	}
	/// <summary>
	/// Maps the device language onto a supported one. Any SystemLanguage value not listed ends up
	/// as English.
	/// </summary>
	static void GetSystemLanguage()
	{
		_SystemLanguage=Application.systemLanguage;
		Debug.Log("systemLanguage : "+_SystemLanguage);
		// The three Chinese variants (Chinese, ChineseSimplified and ChineseTraditional) all share
		// the single Chinese file, because the enum has only one Chinese entry.
		if(_SystemLanguage==SystemLanguage.English)
			m_CurrentLanguage=SupportedLanguages.English;
		else if(_SystemLanguage==SystemLanguage.Turkish)
			m_CurrentLanguage=SupportedLanguages.Turkish;
		else if(_SystemLanguage==SystemLanguage.Russian)
			m_CurrentLanguage=SupportedLanguages.Russian;
		else if(_SystemLanguage==SystemLanguage.Chinese || _SystemLanguage==SystemLanguage.ChineseSimplified || _SystemLanguage==SystemLanguage.ChineseTraditional)
			m_CurrentLanguage=SupportedLanguages.Chinese;
		else if(_SystemLanguage==SystemLanguage.German)
			m_CurrentLanguage=SupportedLanguages.German;
		else if(_SystemLanguage==SystemLanguage.Polish)
			m_CurrentLanguage=SupportedLanguages.Polish;
		else if(_SystemLanguage==SystemLanguage.French)
			m_CurrentLanguage=SupportedLanguages.French;
		else if(_SystemLanguage==SystemLanguage.Italian)
			m_CurrentLanguage=SupportedLanguages.Italian;
		else if(_SystemLanguage==SystemLanguage.Spanish)
			m_CurrentLanguage=SupportedLanguages.Spanish;
		else
			m_CurrentLanguage=SupportedLanguages.English;
	}
	/// <summary>
	/// Loads the file for languageCode and always finishes by rebuilding HtLanguage. On success the
	/// choice is saved. If the resource is missing, English is loaded and saved instead, which
	/// overwrites any earlier saved preference. If loading or parsing throws, the exception is
	/// logged and the same English fallback runs.
	/// </summary>
	public static void GetLanguage(SupportedLanguages languageCode)
	{
		try{
			// Resources.Load returns null when nothing exists at the path, and the "as" cast also
			// gives null for an asset that is not a TextAsset. Both cases take the fallback
			// branch. For example, Russian resolves to "Languages/Language-Russian".
			textAsset=Resources.Load(_FilePrefix+"-"+languageCode.ToString(),typeof(TextAsset)) as TextAsset;
			if(textAsset!=null)
			{
				m_CurrentLanguage=languageCode;
				// Saved as an int so the next GetLanguageAtStart restores this language instead of
				// re-reading the device language.
				PlayerPrefs.SetInt("SelectedLanguage",(int)languageCode);
			}
			else
			{
				// Saves English as the preference as well, so a missing file is not retried on the
				// next start.
				SetDefaultLanguage();
			}
			// Runs for both branches, so HtLanguage always matches m_CurrentLanguage after this
			// call.
			GetText();
		}
		catch(System.Exception exception)
		{
			Debug.Log("Localization File Exception : "+exception.ToString());
			// Also covers exceptions thrown inside GetText. Because GetText creates a new table
			// first, a partly filled table from the failed parse is discarded when English is
			// parsed.
			SetDefaultLanguage();
			GetText();
		}
	}
	/// <summary>
	/// Points textAsset at the English file and records English as current and saved. It does not
	/// parse anything, so callers must follow it with GetText.
	/// </summary>
	static void SetDefaultLanguage()
	{
		textAsset=Resources.Load(_FilePrefix+"-"+_DefaultLanguage.ToString(),typeof(TextAsset)) as TextAsset;
		m_CurrentLanguage=_DefaultLanguage;
		PlayerPrefs.SetInt("SelectedLanguage",(int)_DefaultLanguage);
	}
	/// <summary>
	/// Parses the line-based format. "key=&lt;name&gt;" sets the key, "value=&lt;text&gt;" sets the
	/// value, and any line starting with "-" commits the current pair. For example, the lines
	/// "key=MM_StartButton", "value=Start" and "---" add MM_StartButton -&gt; "Start". Any other
	/// line is ignored.
	/// </summary>
	static void GetText()
	{
		// A new table on every call means keys from the previously loaded language never survive
		// into the new one.
		HtLanguage = new Hashtable();

		StringReader sr = new StringReader(textAsset.text);
		string currentLine=null;
		string key=null;
		string value=null;
		// ReadLine strips the line ending but nothing trims spaces, so trailing spaces stay part
		// of a key or value. A key written as "MM_StartButton " would not match its enum name.
		while ((currentLine=sr.ReadLine()) != null)
		{
			if(currentLine.StartsWith("key="))
			{
				// Everything after the four characters of "key=" becomes the key, so "key="
				// followed by nothing yields an empty-string key.
				key=currentLine.Substring(4,currentLine.Length-4);
			}
			else if(currentLine.StartsWith("value="))
			{
				// The value is stored literally. An escaped "\n" stays as two characters, which
				// LocalizedText later turns into a real line break.
				value=currentLine.Substring(6,currentLine.Length-6);
			}
			else if(currentLine.StartsWith("-"))
			{
				// key and value are not cleared after a commit, so a record with no value line of
				// its own reuses the previous record's value. Hashtable.Add throws on a key that
				// is already present, so a duplicate key aborts the parse and sends GetLanguage
				// into its English fallback.
				if(key!=null)
					HtLanguage.Add(key,value);
			}
		}
		sr.Close();
		
		// Set only after the whole file has parsed without throwing.
		IsLanguageSetted=true;
	}
	/// <summary>
	/// Requires a prior load, since HtLanguage is null before GetText first runs.
	/// </summary>
	public static bool TextDataHasKey(string key)
	{
		return HtLanguage.ContainsKey(key);
	}
	/// <summary>
	/// Does not check for the key. For a missing key the Hashtable indexer returns null and
	/// ToString then throws, so use GetLocalizedText or TextDataHasKey when the key may be absent.
	/// </summary>
	public static string GetTextValue(string key)
	{
		return HtLanguage[key].ToString();
	}

    /// <summary>
    /// Returns an empty string instead of throwing when the key is missing, so missing text shows
    /// as blank.
    /// </summary>
    public static string GetLocalizedText(string key)
    {
        return TextDataHasKey(key) ? HtLanguage[key].ToString() : string.Empty;
    }
	
}
