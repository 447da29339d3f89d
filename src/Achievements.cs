/*
 * Builds the game's fixed table of achievement definitions in a single constructor. It creates one
 * AchievementBase record per achievement and stores it at the array slot equal to the integer
 * value of its own type, so a definition can be read back directly by type. Most records belong to
 * tiered families such as distance, kills, beheadings, score, level and combo. In those families
 * each higher tier names the tier below it through m_PrerequisiteAchievement and starts Hidden,
 * while the first tier starts RevealSended. The remaining records are standalone purchase,
 * spell-level and one-ride challenge definitions with no prerequisite. Display names and
 * descriptions are composed from each record's reward and requisite values at the moment it is
 * built.
 */
using UnityEngine;

/**
 *@brief This class hold information about all achievements. 
 * 
 * We hold every information every possible achievement has.
*/
public class Achievements
{
    /******  Public Variables  ******/
    public AchievementBase[] m_AllAchievements;

    /******  Public Functions  ******/
    public Achievements()
    {
      // The array gets one slot fewer than AchievementTypes has names, and every block below
      // writes to index (int)m_Type. Each stored type must therefore map to an integer from 0 to
      // that length minus one. Otherwise the assignment throws IndexOutOfRangeException and the
      // constructor stops with the table only partly filled. Slots that no block assigns stay
      // null, and two blocks sharing one m_Type would leave only the later record. A new
      // achievement therefore needs both a new enum member and a new block here.
      m_AllAchievements = new AchievementBase[System.Enum.GetNames(typeof(GlobalVariables.AchievementTypes)).Length - 1];
   
      // Every block follows one order. It creates the record, sets keys, ids and reward, and
      // builds m_Name from the reward. It then sets the prerequisite, type, state and goal, fills
      // m_RequisiteValues, builds m_Description from them and stores the record. The order matters
      // because m_Name and m_Description are computed once, from fields already written. Building
      // either before its inputs are set would bake AchievementBase's initial values into the
      // text, and later edits to the inputs never refresh the strings.
      AchievementBase TotalRun1_Achievements = new AchievementBase();
      // The record keeps the localization keys for its name and description next to the English
      // strings composed further down, so both forms travel together. The key pair in each block
      // is chosen by hand and must refer to the same achievement as the m_Type set below, because
      // nothing here cross-checks them.
      TotalRun1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun1_Name;
      TotalRun1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun1_Description;
      // m_Id and m_AndroidId are two independent string literals per record. Nothing here derives
      // them from m_Type or checks that they differ between records, so keeping them distinct
      // depends entirely on editing these lines with care.
      TotalRun1_Achievements.m_Id = "AKTotalRun1";
      TotalRun1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalRun1";
      // Reward type and value are assigned before m_Name because the name string embeds both.
      // Concatenating an enum into a string writes the member's name, so the Coin value appears in
      // the text as the word Coin.
      TotalRun1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalRun1_Achievements.m_RewardValue = 1000;
      // Worked example: m_RewardValue 1000 and m_RewardType Coin produce "Scout (Reward : 1000
      // Coins)", where the trailing s is literal text after the enum name. The string is fixed at
      // this point, so changing m_RewardValue afterwards would leave the old amount showing in
      // m_Name.
      TotalRun1_Achievements.m_Name =  "Scout (Reward : " + TotalRun1_Achievements.m_RewardValue + " " + TotalRun1_Achievements.m_RewardType + "s)";
      // None marks this record as the head of a chain that depends on no other achievement.
      // TotalRun2 points back to TotalRun1 to form the next link, and so on up the family.
      TotalRun1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      // m_Type is both the record's identity and, at the store step, its array index. It must
      // therefore name the same achievement as the localization keys and ids set above, or the
      // record lands in another achievement's slot.
      TotalRun1_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalRun1;
      // Chain heads in this constructor start in RevealSended, while every record that names a
      // prerequisite starts Hidden. The two fields are kept in step by hand, block by block.
      TotalRun1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      // m_Goal tags which kind of progress the record belongs to. The four TotalRun records share
      // this value, while the four SingleRun records further down use SingleRun instead, even
      // though their descriptions read almost the same.
      TotalRun1_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalRun;
      // A one-element array whose element 0 is the threshold that the description below prints,
      // here 6000. Single-threshold families all use this shape; only the standalone challenges
      // near the end use longer arrays.
      TotalRun1_Achievements.m_RequisiteValues = new float[] {6000};
      // Traced: "Run " + 6000f + " m" yields "Run 6000 m". A whole-number float converts to text
      // without a decimal part, so no ".0" appears.
      TotalRun1_Achievements.m_Description = "Run " + TotalRun1_Achievements.m_RequisiteValues[0] + " m";
      // m_IsActivatable is true for the distance, kill, behead, score, combo and one-ride
      // challenge records. It is false for the ReachLevel, BuyItem and SpellLevel records.
      TotalRun1_Achievements.m_IsActivatable = true;
      // In the TotalRun chain m_ProgresiveIndex takes the values 1, 14, 27 and 40. Across the
      // whole constructor the assigned values run from 0 (SingleScore1) up to 52 (TotalScore5).
      TotalRun1_Achievements.m_ProgresiveIndex = 1;
      // The cast turns TotalRun1 into its integer enum value, and that value becomes the slot
      // index. It must fall inside the bound computed at the top of the constructor.
      m_AllAchievements[(int)TotalRun1_Achievements.m_Type] = TotalRun1_Achievements;
		
      // Second tier of the total-distance chain, built exactly like the first but linked to it and
      // starting hidden.
      AchievementBase TotalRun2_Achievements = new AchievementBase();
      TotalRun2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun2_Name;
      TotalRun2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun2_Description;
      TotalRun2_Achievements.m_Id = "AKTotalRun2";
      TotalRun2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalRun2";
      TotalRun2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalRun2_Achievements.m_RewardValue = 2000;
      // Traced: 2000 and Coin give "Pathfinder (Reward : 2000 Coins)". Across the TotalRun chain
      // the coin rewards climb 1000, 2000, 3000, 4000, one step per tier.
      TotalRun2_Achievements.m_Name =  "Pathfinder (Reward : " + TotalRun2_Achievements.m_RewardValue + " " + TotalRun2_Achievements.m_RewardType + "s)";
      // Naming TotalRun1 links this tier to the one below. The chain runs TotalRun1 to TotalRun2
      // to TotalRun3 to TotalRun4, each naming its direct predecessor rather than the chain head.
      TotalRun2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalRun1;
      TotalRun2_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalRun2;
      // Starts Hidden, in line with the rule that any record with a prerequisite does not begin in
      // RevealSended.
      TotalRun2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalRun2_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalRun;
      // Threshold 10000 gives "Run 10000 m". The TotalRun thresholds rise 6000, 10000, 20000,
      // 50000, so each tier asks for more than the tier it depends on.
      TotalRun2_Achievements.m_RequisiteValues = new float[] {10000};
      TotalRun2_Achievements.m_Description = "Run " + TotalRun2_Achievements.m_RequisiteValues[0] + " m";
      TotalRun2_Achievements.m_IsActivatable = true;
      // Index 14, the second of the four values in this chain.
      TotalRun2_Achievements.m_ProgresiveIndex = 14;
      m_AllAchievements[(int)TotalRun2_Achievements.m_Type] = TotalRun2_Achievements;
      
      // Third total-distance tier, requiring TotalRun2 and paying 3000 coins.
      AchievementBase TotalRun3_Achievements = new AchievementBase();
      TotalRun3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun3_Name;
      TotalRun3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun3_Description;
      TotalRun3_Achievements.m_Id = "TotalRun3";
      TotalRun3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalRun3";
      TotalRun3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalRun3_Achievements.m_RewardValue = 3000;
      // Traced: "Voyager (Reward : 3000 Coins)".
      TotalRun3_Achievements.m_Name =  "Voyager (Reward : " + TotalRun3_Achievements.m_RewardValue + " " + TotalRun3_Achievements.m_RewardType + "s)";
      // Links to TotalRun2, so this record sits two steps from the chain head.
      TotalRun3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalRun2;
      TotalRun3_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalRun3;
      TotalRun3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalRun3_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalRun;
      // Threshold 20000, producing "Run 20000 m" on the description line that follows.
      TotalRun3_Achievements.m_RequisiteValues = new float[] {20000};
      TotalRun3_Achievements.m_Description = "Run " + TotalRun3_Achievements.m_RequisiteValues[0] + " m";
      TotalRun3_Achievements.m_IsActivatable = true;
      // Index 27 continues the TotalRun sequence 1, 14, 27, 40.
      TotalRun3_Achievements.m_ProgresiveIndex = 27;
      m_AllAchievements[(int)TotalRun3_Achievements.m_Type] = TotalRun3_Achievements;
      
      // Top tier of the total-distance chain. No other record in the constructor names TotalRun4
      // as its prerequisite.
      AchievementBase TotalRun4_Achievements = new AchievementBase();
      TotalRun4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun4_Name;
      TotalRun4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalRun4_Description;
      TotalRun4_Achievements.m_Id = "TotalRun4";
      TotalRun4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalRun4";
      TotalRun4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalRun4_Achievements.m_RewardValue = 4000;
      // Traced: "Explorer (Reward : 4000 Coins)".
      TotalRun4_Achievements.m_Name = "Explorer (Reward : " + TotalRun4_Achievements.m_RewardValue + " " + TotalRun4_Achievements.m_RewardType + "s)";
      TotalRun4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalRun3;
      TotalRun4_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalRun4;
      TotalRun4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalRun4_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalRun;
      // 50000 is the largest jump in the chain, two and a half times the 20000 of TotalRun3. The
      // description reads "Run 50000 m".
      TotalRun4_Achievements.m_RequisiteValues = new float[] {50000};
      TotalRun4_Achievements.m_Description = "Run " + TotalRun4_Achievements.m_RequisiteValues[0] + " m";
      TotalRun4_Achievements.m_IsActivatable = true;
      // Index 40 is the last TotalRun value.
      TotalRun4_Achievements.m_ProgresiveIndex = 40;
      m_AllAchievements[(int)TotalRun4_Achievements.m_Type] = TotalRun4_Achievements;
      
      // Opens the per-ride distance family. Its layout matches TotalRun, but the goal is SingleRun
      // and the descriptions end with "in one ride".
      AchievementBase SingleRun1_Achievements = new AchievementBase();
      SingleRun1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun1_Name;
      SingleRun1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun1_Description;
      SingleRun1_Achievements.m_Id = "SingleRun1";
      SingleRun1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleRun1";
      SingleRun1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleRun1_Achievements.m_RewardValue = 500;
      // Traced: 500 and Coin give "Warm Up (Reward : 500 Coins)".
      SingleRun1_Achievements.m_Name = "Warm Up (Reward : " + SingleRun1_Achievements.m_RewardValue + " " + SingleRun1_Achievements.m_RewardType + "s)";
      SingleRun1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SingleRun1_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleRun1;
      SingleRun1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SingleRun1_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleRun;
      // Threshold 1000, which the next line turns into "Run 1000 m in one ride".
      SingleRun1_Achievements.m_RequisiteValues = new float[] {1000};
      SingleRun1_Achievements.m_Description = "Run " + SingleRun1_Achievements.m_RequisiteValues[0] + " m in one ride";
      // This block assigns no m_ProgresiveIndex, so the field keeps whatever AchievementBase
      // starts it with. SingleKillEnemy1, SingleBehead1 and every ReachLevel, BuyItem and
      // SpellLevel record likewise leave it unassigned.
      SingleRun1_Achievements.m_IsActivatable = true;
      m_AllAchievements[(int)SingleRun1_Achievements.m_Type] = SingleRun1_Achievements;
      
      // Second per-ride distance tier, requiring SingleRun1.
      AchievementBase SingleRun2_Achievements = new AchievementBase();
      SingleRun2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun2_Name;
      SingleRun2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun2_Description;
      SingleRun2_Achievements.m_Id = "SingleRun2";
      SingleRun2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleRun2";
      SingleRun2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleRun2_Achievements.m_RewardValue = 1000;
      SingleRun2_Achievements.m_Name = "Sprint (Reward : " + SingleRun2_Achievements.m_RewardValue + " " + SingleRun2_Achievements.m_RewardType + "s)";
      // The chain runs SingleRun1 to SingleRun2 to SingleRun3 to SingleRun4, each naming its
      // immediate predecessor.
      SingleRun2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleRun1;
      SingleRun2_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleRun2;
      SingleRun2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleRun2_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleRun;
      // 5000, five times the first tier's 1000. The description reads "Run 5000 m in one ride".
      SingleRun2_Achievements.m_RequisiteValues = new float[] {5000};
      SingleRun2_Achievements.m_Description = "Run " + SingleRun2_Achievements.m_RequisiteValues[0] + " m in one ride";
      SingleRun2_Achievements.m_IsActivatable = true;
      // Index 2. SingleRun2 is the first record in its chain to receive an index, since SingleRun1
      // sets none.
      SingleRun2_Achievements.m_ProgresiveIndex = 2;
      m_AllAchievements[(int)SingleRun2_Achievements.m_Type] = SingleRun2_Achievements;
      
      // Third per-ride distance tier, paying 1500 coins.
      AchievementBase SingleRun3_Achievements = new AchievementBase();
      SingleRun3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun3_Name;
      SingleRun3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun3_Description;
      SingleRun3_Achievements.m_Id = "SingleRun3";
      SingleRun3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleRun3";
      SingleRun3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleRun3_Achievements.m_RewardValue = 1500;
      // Traced: "Endurance Run (Reward : 1500 Coins)".
      SingleRun3_Achievements.m_Name = "Endurance Run (Reward : " + SingleRun3_Achievements.m_RewardValue + " " + SingleRun3_Achievements.m_RewardType + "s)";
      SingleRun3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleRun2;
      SingleRun3_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleRun3;
      SingleRun3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleRun3_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleRun;
      // 10000 per ride, the same number TotalRun2 uses as a lifetime total. The two belong to
      // different goals and are unrelated records.
      SingleRun3_Achievements.m_RequisiteValues = new float[] {10000};
      SingleRun3_Achievements.m_Description = "Run " + SingleRun3_Achievements.m_RequisiteValues[0] + " m in one ride";
      SingleRun3_Achievements.m_IsActivatable = true;
      // Index 19.
      SingleRun3_Achievements.m_ProgresiveIndex = 19;
      m_AllAchievements[(int)SingleRun3_Achievements.m_Type] = SingleRun3_Achievements;
      
      // Top per-ride distance tier. No record names SingleRun4 as a prerequisite.
      AchievementBase SingleRun4_Achievements = new AchievementBase();
      SingleRun4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun4_Name;
      SingleRun4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleRun4_Description;
      SingleRun4_Achievements.m_Id = "SingleRun4";
      SingleRun4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleRun4";
      SingleRun4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleRun4_Achievements.m_RewardValue = 2000;
      // Traced: "Marathon (Reward : 2000 Coins)".
      SingleRun4_Achievements.m_Name = "Marathon (Reward : " + SingleRun4_Achievements.m_RewardValue + " " + SingleRun4_Achievements.m_RewardType + "s)";
      SingleRun4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleRun3;
      SingleRun4_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleRun4;
      SingleRun4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleRun4_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleRun;
      // 20000 per ride, giving "Run 20000 m in one ride".
      SingleRun4_Achievements.m_RequisiteValues = new float[] {20000};
      SingleRun4_Achievements.m_Description = "Run " + SingleRun4_Achievements.m_RequisiteValues[0] + " m in one ride";
      SingleRun4_Achievements.m_IsActivatable = true;
      // Index 35, the last value in the SingleRun chain (2, 19, 35).
      SingleRun4_Achievements.m_ProgresiveIndex = 35;
      m_AllAchievements[(int)SingleRun4_Achievements.m_Type] = SingleRun4_Achievements;
      
      // Opens the lifetime-kill family with goal TotalKill and descriptions of the form "Kill N
      // enemies".
      AchievementBase TotalKillEnemy1_Achievements = new AchievementBase();
      TotalKillEnemy1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy1_Name;
      TotalKillEnemy1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy1_Description;
      TotalKillEnemy1_Achievements.m_Id = "TotalKillEnemy1";
      TotalKillEnemy1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalKillEnemy1";
      TotalKillEnemy1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalKillEnemy1_Achievements.m_RewardValue = 1000;
      // Traced: "Warrior (Reward : 1000 Coins)".
      TotalKillEnemy1_Achievements.m_Name =  "Warrior (Reward : " + TotalKillEnemy1_Achievements.m_RewardValue + " " + TotalKillEnemy1_Achievements.m_RewardType + "s)";
      TotalKillEnemy1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      TotalKillEnemy1_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalKillEnemy1;
      TotalKillEnemy1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      TotalKillEnemy1_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalKill;
      // 250 kills, which the next line prints as "Kill 250 enemies".
      TotalKillEnemy1_Achievements.m_RequisiteValues = new float[] {250};
      TotalKillEnemy1_Achievements.m_Description = "Kill " + TotalKillEnemy1_Achievements.m_RequisiteValues[0] + " enemies";
      TotalKillEnemy1_Achievements.m_IsActivatable = true;
      // Index 8. Unlike the per-ride heads, this chain head does set an index.
      TotalKillEnemy1_Achievements.m_ProgresiveIndex = 8;
      m_AllAchievements[(int)TotalKillEnemy1_Achievements.m_Type] = TotalKillEnemy1_Achievements;
      
      // Second lifetime-kill tier, requiring TotalKillEnemy1.
      AchievementBase TotalKillEnemy2_Achievements = new AchievementBase();
      TotalKillEnemy2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy2_Name;
      TotalKillEnemy2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy2_Description;
      TotalKillEnemy2_Achievements.m_Id = "TotalKillEnemy2";
      TotalKillEnemy2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalKillEnemy2";
      TotalKillEnemy2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalKillEnemy2_Achievements.m_RewardValue = 2000;
      TotalKillEnemy2_Achievements.m_Name =  "Knight (Reward : " + TotalKillEnemy2_Achievements.m_RewardValue + " " + TotalKillEnemy2_Achievements.m_RewardType + "s)";
      // Links back to TotalKillEnemy1. The kill chain is four records long, ending at
      // TotalKillEnemy4.
      TotalKillEnemy2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalKillEnemy1;
      TotalKillEnemy2_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalKillEnemy2;
      TotalKillEnemy2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalKillEnemy2_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalKill;
      // 500 doubles the previous 250. Thresholds in this chain double at every tier: 250, 500,
      // 1000, 2000.
      TotalKillEnemy2_Achievements.m_RequisiteValues = new float[] {500};
      TotalKillEnemy2_Achievements.m_Description = "Kill " + TotalKillEnemy2_Achievements.m_RequisiteValues[0] + " enemies";
      TotalKillEnemy2_Achievements.m_IsActivatable = true;
      // Index 17.
      TotalKillEnemy2_Achievements.m_ProgresiveIndex = 17;
      m_AllAchievements[(int)TotalKillEnemy2_Achievements.m_Type] = TotalKillEnemy2_Achievements;
      
      // Third lifetime-kill tier, paying 3000 coins.
      AchievementBase TotalKillEnemy3_Achievements = new AchievementBase();
      TotalKillEnemy3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy3_Name;
      TotalKillEnemy3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy3_Description;
      TotalKillEnemy3_Achievements.m_Id = "TotalKillEnemy3";
      TotalKillEnemy3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalKillEnemy3";
      TotalKillEnemy3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalKillEnemy3_Achievements.m_RewardValue = 3000;
      // Traced: "War Hero (Reward : 3000 Coins)".
      TotalKillEnemy3_Achievements.m_Name =  "War Hero (Reward : " + TotalKillEnemy3_Achievements.m_RewardValue + " " + TotalKillEnemy3_Achievements.m_RewardType + "s)";
      TotalKillEnemy3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalKillEnemy2;
      TotalKillEnemy3_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalKillEnemy3;
      TotalKillEnemy3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalKillEnemy3_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalKill;
      // 1000 kills, producing "Kill 1000 enemies".
      TotalKillEnemy3_Achievements.m_RequisiteValues = new float[] {1000};
      TotalKillEnemy3_Achievements.m_Description = "Kill " + TotalKillEnemy3_Achievements.m_RequisiteValues[0] + " enemies";
      TotalKillEnemy3_Achievements.m_IsActivatable = true;
      // Index 33.
      TotalKillEnemy3_Achievements.m_ProgresiveIndex = 33;
      m_AllAchievements[(int)TotalKillEnemy3_Achievements.m_Type] = TotalKillEnemy3_Achievements;
      
      // Top lifetime-kill tier.
      AchievementBase TotalKillEnemy4_Achievements = new AchievementBase();
      TotalKillEnemy4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy4_Name;
      TotalKillEnemy4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalKillEnemy4_Description;
      TotalKillEnemy4_Achievements.m_Id = "TotalKillEnemy4";
      TotalKillEnemy4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalKillEnemy4";
      TotalKillEnemy4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalKillEnemy4_Achievements.m_RewardValue = 4000;
      // Traced: "One Man Army (Reward : 4000 Coins)".
      TotalKillEnemy4_Achievements.m_Name =  "One Man Army (Reward : " + TotalKillEnemy4_Achievements.m_RewardValue + " " + TotalKillEnemy4_Achievements.m_RewardType + "s)";
      TotalKillEnemy4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalKillEnemy3;
      TotalKillEnemy4_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalKillEnemy4;
      TotalKillEnemy4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalKillEnemy4_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalKill;
      // 2000 kills, the end of the doubling sequence.
      TotalKillEnemy4_Achievements.m_RequisiteValues = new float[] {2000};
      TotalKillEnemy4_Achievements.m_Description = "Kill " + TotalKillEnemy4_Achievements.m_RequisiteValues[0] + " enemies";
      TotalKillEnemy4_Achievements.m_IsActivatable = true;
      // Index 49, the last of 8, 17, 33, 49.
      TotalKillEnemy4_Achievements.m_ProgresiveIndex = 49;
      m_AllAchievements[(int)TotalKillEnemy4_Achievements.m_Type] = TotalKillEnemy4_Achievements;
      
      // Opens the per-ride kill family with goal SingleKill. Thresholds are 25, 50, 100 and 200,
      // again doubling per tier.
      AchievementBase SingleKillEnemy1_Achievements = new AchievementBase();
      SingleKillEnemy1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy1_Name;
      SingleKillEnemy1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy1_Description;
      SingleKillEnemy1_Achievements.m_Id = "SingleKillEnemy1";
      SingleKillEnemy1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleKillEnemy1";
      SingleKillEnemy1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleKillEnemy1_Achievements.m_RewardValue = 500;
      // Traced: "Slaughterer (Reward : 500 Coins)".
      SingleKillEnemy1_Achievements.m_Name = "Slaughterer (Reward : " + SingleKillEnemy1_Achievements.m_RewardValue + " " + SingleKillEnemy1_Achievements.m_RewardType + "s)";
      SingleKillEnemy1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SingleKillEnemy1_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleKillEnemy1;
      SingleKillEnemy1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SingleKillEnemy1_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleKill;
      SingleKillEnemy1_Achievements.m_RequisiteValues = new float[] {25};
      // Traced: "Kill " + 25f + " enemies in one ride" gives "Kill 25 enemies in one ride".
      SingleKillEnemy1_Achievements.m_Description = "Kill " + SingleKillEnemy1_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleKillEnemy1_Achievements.m_IsActivatable = true;
      m_AllAchievements[(int)SingleKillEnemy1_Achievements.m_Type] = SingleKillEnemy1_Achievements;
      
      // Second per-ride kill tier, requiring SingleKillEnemy1.
      AchievementBase SingleKillEnemy2_Achievements = new AchievementBase();
      SingleKillEnemy2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy2_Name;
      SingleKillEnemy2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy2_Description;
      SingleKillEnemy2_Achievements.m_Id = "SingleKillEnemy2";
      SingleKillEnemy2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleKillEnemy2";
      SingleKillEnemy2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleKillEnemy2_Achievements.m_RewardValue = 1000;
      SingleKillEnemy2_Achievements.m_Name = "Berserker (Reward : " + SingleKillEnemy2_Achievements.m_RewardValue + " " + SingleKillEnemy2_Achievements.m_RewardType + "s)";
      // Links to SingleKillEnemy1, the chain head that carries no m_ProgresiveIndex.
      SingleKillEnemy2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleKillEnemy1;
      SingleKillEnemy2_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleKillEnemy2;
      SingleKillEnemy2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleKillEnemy2_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleKill;
      // 50 kills in one ride.
      SingleKillEnemy2_Achievements.m_RequisiteValues = new float[] {50};
      SingleKillEnemy2_Achievements.m_Description = "Kill " + SingleKillEnemy2_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleKillEnemy2_Achievements.m_IsActivatable = true;
      // Index 5, the first assigned value in this chain (5, 13, 22).
      SingleKillEnemy2_Achievements.m_ProgresiveIndex = 5;
      m_AllAchievements[(int)SingleKillEnemy2_Achievements.m_Type] = SingleKillEnemy2_Achievements;
      
      // Third per-ride kill tier, paying 1500 coins.
      AchievementBase SingleKillEnemy3_Achievements = new AchievementBase();
      SingleKillEnemy3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy3_Name;
      SingleKillEnemy3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy3_Description;
      SingleKillEnemy3_Achievements.m_Id = "SingleKillEnemy3";
      SingleKillEnemy3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleKillEnemy3";
      SingleKillEnemy3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleKillEnemy3_Achievements.m_RewardValue = 1500;
      // Traced: "Slayer (Reward : 1500 Coins)".
      SingleKillEnemy3_Achievements.m_Name = "Slayer (Reward : " + SingleKillEnemy3_Achievements.m_RewardValue + " " + SingleKillEnemy3_Achievements.m_RewardType + "s)";
      SingleKillEnemy3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleKillEnemy2;
      SingleKillEnemy3_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleKillEnemy3;
      SingleKillEnemy3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleKillEnemy3_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleKill;
      // 100 kills in one ride.
      SingleKillEnemy3_Achievements.m_RequisiteValues = new float[] {100};
      SingleKillEnemy3_Achievements.m_Description = "Kill " + SingleKillEnemy3_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleKillEnemy3_Achievements.m_IsActivatable = true;
      // Index 13.
      SingleKillEnemy3_Achievements.m_ProgresiveIndex = 13;
      m_AllAchievements[(int)SingleKillEnemy3_Achievements.m_Type] = SingleKillEnemy3_Achievements;
      
      // Top per-ride kill tier.
      AchievementBase SingleKillEnemy4_Achievements = new AchievementBase();
      SingleKillEnemy4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy4_Name;
      SingleKillEnemy4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleKillEnemy4_Description;
      SingleKillEnemy4_Achievements.m_Id = "SingleKillEnemy4";
      SingleKillEnemy4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleKillEnemy4";
      SingleKillEnemy4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleKillEnemy4_Achievements.m_RewardValue = 2000;
      // Traced: "Champion (Reward : 2000 Coins)".
      SingleKillEnemy4_Achievements.m_Name = "Champion (Reward : " + SingleKillEnemy4_Achievements.m_RewardValue + " " + SingleKillEnemy4_Achievements.m_RewardType + "s)";
      SingleKillEnemy4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleKillEnemy3;
      SingleKillEnemy4_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleKillEnemy4;
      SingleKillEnemy4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleKillEnemy4_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleKill;
      // 200 kills in one ride, the largest per-ride kill threshold.
      SingleKillEnemy4_Achievements.m_RequisiteValues = new float[] {200};
      SingleKillEnemy4_Achievements.m_Description = "Kill " + SingleKillEnemy4_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleKillEnemy4_Achievements.m_IsActivatable = true;
      // Index 22.
      SingleKillEnemy4_Achievements.m_ProgresiveIndex = 22;
      m_AllAchievements[(int)SingleKillEnemy4_Achievements.m_Type] = SingleKillEnemy4_Achievements;
      
      // Opens the lifetime-beheading family, the first family here whose rewards are Gem rather
      // than Coin.
      AchievementBase TotalBehead1_Achievements = new AchievementBase();
      TotalBehead1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead1_Name;
      TotalBehead1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead1_Description;
      TotalBehead1_Achievements.m_Id = "TotalBehead1";
      TotalBehead1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalBehead1";
      // Gem rewards in this chain are small counts: 1, 1, 3, 4. The coin families use values in
      // the hundreds and thousands.
      TotalBehead1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      TotalBehead1_Achievements.m_RewardValue = 1;
      // Traced: 1 and Gem give "Heads Will Roll (Reward : 1 Gem)". The literal after the type in
      // this block is ")" rather than "s)".
      TotalBehead1_Achievements.m_Name = "Heads Will Roll (Reward : " + TotalBehead1_Achievements.m_RewardValue + " " + TotalBehead1_Achievements.m_RewardType + ")";
      TotalBehead1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      TotalBehead1_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalBehead1;
      TotalBehead1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      TotalBehead1_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalBehead;
      // 10 beheadings, printed as "Behead 10 enemies" on the next line.
      TotalBehead1_Achievements.m_RequisiteValues = new float[] {10};
      TotalBehead1_Achievements.m_Description = "Behead " + TotalBehead1_Achievements.m_RequisiteValues[0] + " enemies";
      TotalBehead1_Achievements.m_IsActivatable = true;
      // Index 3.
      TotalBehead1_Achievements.m_ProgresiveIndex = 3;
      m_AllAchievements[(int)TotalBehead1_Achievements.m_Type] = TotalBehead1_Achievements;
      
      // Second lifetime-beheading tier, requiring TotalBehead1.
      AchievementBase TotalBehead2_Achievements = new AchievementBase();
      TotalBehead2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead2_Name;
      TotalBehead2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead2_Description;
      TotalBehead2_Achievements.m_Id = "TotalBehead2";
      TotalBehead2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalBehead2";
      TotalBehead2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      TotalBehead2_Achievements.m_RewardValue = 1;
      TotalBehead2_Achievements.m_Name =  "Guillotine (Reward : " + TotalBehead2_Achievements.m_RewardValue + " " + TotalBehead2_Achievements.m_RewardType + "s)";
      // Links to TotalBehead1. This chain grows in steps of ten (10, 20, 30, 40) instead of
      // doubling like the kill chains.
      TotalBehead2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalBehead1;
      TotalBehead2_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalBehead2;
      TotalBehead2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalBehead2_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalBehead;
      // 20 beheadings.
      TotalBehead2_Achievements.m_RequisiteValues = new float[] {20};
      TotalBehead2_Achievements.m_Description = "Behead " + TotalBehead2_Achievements.m_RequisiteValues[0] + " enemies";
      TotalBehead2_Achievements.m_IsActivatable = true;
      // Index 26.
      TotalBehead2_Achievements.m_ProgresiveIndex = 26;
      m_AllAchievements[(int)TotalBehead2_Achievements.m_Type] = TotalBehead2_Achievements;
      
      // Third lifetime-beheading tier, paying 3 gems.
      AchievementBase TotalBehead3_Achievements = new AchievementBase();
      TotalBehead3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead3_Name;
      TotalBehead3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead3_Description;
      TotalBehead3_Achievements.m_Id = "TotalBehead3";
      TotalBehead3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalBehead3";
      TotalBehead3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      TotalBehead3_Achievements.m_RewardValue = 3;
      // Traced: "Beheader (Reward : 3 Gems)".
      TotalBehead3_Achievements.m_Name =  "Beheader (Reward : " + TotalBehead3_Achievements.m_RewardValue + " " + TotalBehead3_Achievements.m_RewardType + "s)";
      TotalBehead3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalBehead2;
      TotalBehead3_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalBehead3;
      TotalBehead3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalBehead3_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalBehead;
      // 30 beheadings.
      TotalBehead3_Achievements.m_RequisiteValues = new float[] {30};
      TotalBehead3_Achievements.m_Description = "Behead " + TotalBehead3_Achievements.m_RequisiteValues[0] + " enemies";
      TotalBehead3_Achievements.m_IsActivatable = true;
      // Index 36.
      TotalBehead3_Achievements.m_ProgresiveIndex = 36;
      m_AllAchievements[(int)TotalBehead3_Achievements.m_Type] = TotalBehead3_Achievements;
      
      // Top lifetime-beheading tier, paying 4 gems.
      AchievementBase TotalBehead4_Achievements = new AchievementBase();
      TotalBehead4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead4_Name;
      TotalBehead4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalBehead4_Description;
      TotalBehead4_Achievements.m_Id = "TotalBehead4";
      TotalBehead4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalBehead4";
      TotalBehead4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      TotalBehead4_Achievements.m_RewardValue = 4;
      TotalBehead4_Achievements.m_Name =  "Headtaker (Reward : " + TotalBehead4_Achievements.m_RewardValue + " " + TotalBehead4_Achievements.m_RewardType + "s)";
      TotalBehead4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalBehead3;
      TotalBehead4_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalBehead4;
      TotalBehead4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalBehead4_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalBehead;
      // 40 beheadings, giving "Behead 40 enemies".
      TotalBehead4_Achievements.m_RequisiteValues = new float[] {40};
      TotalBehead4_Achievements.m_Description = "Behead " + TotalBehead4_Achievements.m_RequisiteValues[0] + " enemies";
      TotalBehead4_Achievements.m_IsActivatable = true;
      // Index 51, the second-largest index assigned in the constructor.
      TotalBehead4_Achievements.m_ProgresiveIndex = 51;
      m_AllAchievements[(int)TotalBehead4_Achievements.m_Type] = TotalBehead4_Achievements;
      
      // Opens the per-ride beheading family with goal SingleBehead and gem rewards. Its head sets
      // no m_ProgresiveIndex.
      AchievementBase SingleBehead1_Achievements = new AchievementBase();
      SingleBehead1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead1_Name;
      SingleBehead1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead1_Description;
      SingleBehead1_Achievements.m_Id = "SingleBehead1";
      SingleBehead1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleBehead1";
      SingleBehead1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleBehead1_Achievements.m_RewardValue = 1;
      SingleBehead1_Achievements.m_Name = "Headhunter (Reward : " + SingleBehead1_Achievements.m_RewardValue + " " + SingleBehead1_Achievements.m_RewardType + ")";
      SingleBehead1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SingleBehead1_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleBehead1;
      SingleBehead1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SingleBehead1_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleBehead;
      // Threshold 1. The description line below hard-codes the singular word "enemy", whereas the
      // later tiers say "enemies". Changing this value therefore also calls for a hand edit of the
      // wording.
      SingleBehead1_Achievements.m_RequisiteValues = new float[] {1};
      // Traced: "Behead 1 enemy in one ride".
      SingleBehead1_Achievements.m_Description = "Behead " + SingleBehead1_Achievements.m_RequisiteValues[0] + " enemy in one ride";
      SingleBehead1_Achievements.m_IsActivatable = true;
      m_AllAchievements[(int)SingleBehead1_Achievements.m_Type] = SingleBehead1_Achievements;
      
      // Second per-ride beheading tier, requiring SingleBehead1.
      AchievementBase SingleBehead2_Achievements = new AchievementBase();
      SingleBehead2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead2_Name;
      SingleBehead2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead2_Description;
      SingleBehead2_Achievements.m_Id = "SingleBehead2";
      SingleBehead2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleBehead2";
      SingleBehead2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleBehead2_Achievements.m_RewardValue = 1;
      SingleBehead2_Achievements.m_Name = "Butcher (Reward : " + SingleBehead2_Achievements.m_RewardValue + " " + SingleBehead2_Achievements.m_RewardType + ")";
      // Links to SingleBehead1. The chain runs up to SingleBehead4.
      SingleBehead2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleBehead1;
      SingleBehead2_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleBehead2;
      SingleBehead2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleBehead2_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleBehead;
      // 5 beheadings in one ride.
      SingleBehead2_Achievements.m_RequisiteValues = new float[] {5};
      SingleBehead2_Achievements.m_Description = "Behead " + SingleBehead2_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleBehead2_Achievements.m_IsActivatable = true;
      // Index 20.
      SingleBehead2_Achievements.m_ProgresiveIndex = 20;
      m_AllAchievements[(int)SingleBehead2_Achievements.m_Type] = SingleBehead2_Achievements;
      
      // Third per-ride beheading tier, paying 3 gems.
      AchievementBase SingleBehead3_Achievements = new AchievementBase();
      SingleBehead3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead3_Name;
      SingleBehead3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead3_Description;
      SingleBehead3_Achievements.m_Id = "SingleBehead3";
      SingleBehead3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleBehead3";
      SingleBehead3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleBehead3_Achievements.m_RewardValue = 3;
      SingleBehead3_Achievements.m_Name = "Headsman (Reward : " + SingleBehead3_Achievements.m_RewardValue + " " + SingleBehead3_Achievements.m_RewardType + ")";
      SingleBehead3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleBehead2;
      SingleBehead3_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleBehead3;
      SingleBehead3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleBehead3_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleBehead;
      // 10 beheadings in one ride.
      SingleBehead3_Achievements.m_RequisiteValues = new float[] {10};
      SingleBehead3_Achievements.m_Description = "Behead " + SingleBehead3_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleBehead3_Achievements.m_IsActivatable = true;
      // Index 32.
      SingleBehead3_Achievements.m_ProgresiveIndex = 32;
      m_AllAchievements[(int)SingleBehead3_Achievements.m_Type] = SingleBehead3_Achievements;
      
      // Top per-ride beheading tier, paying 4 gems.
      AchievementBase SingleBehead4_Achievements = new AchievementBase();
      SingleBehead4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead4_Name;
      SingleBehead4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleBehead4_Description;
      SingleBehead4_Achievements.m_Id = "SingleBehead4";
      SingleBehead4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleBehead4";
      SingleBehead4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleBehead4_Achievements.m_RewardValue = 4;
      SingleBehead4_Achievements.m_Name = "Executioner (Reward : " + SingleBehead4_Achievements.m_RewardValue + " " + SingleBehead4_Achievements.m_RewardType + ")";
      SingleBehead4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleBehead3;
      SingleBehead4_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleBehead4;
      SingleBehead4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleBehead4_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleBehead;
      // 20 beheadings in one ride. The thresholds run 1, 5, 10, 20.
      SingleBehead4_Achievements.m_RequisiteValues = new float[] {20};
      SingleBehead4_Achievements.m_Description = "Behead " + SingleBehead4_Achievements.m_RequisiteValues[0] + " enemies in one ride";
      SingleBehead4_Achievements.m_IsActivatable = true;
      // Index 45.
      SingleBehead4_Achievements.m_ProgresiveIndex = 45;
      m_AllAchievements[(int)SingleBehead4_Achievements.m_Type] = SingleBehead4_Achievements;
      
      // Opens the lifetime-score family. It has five tiers, TotalScore1 to TotalScore5, with
      // thresholds from 25000 to 500000.
      AchievementBase TotalScore1_Achievements = new AchievementBase();
      TotalScore1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore1_Name;
      TotalScore1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore1_Description;
      TotalScore1_Achievements.m_Id = "TotalScore1";
      TotalScore1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalScore1";
      TotalScore1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalScore1_Achievements.m_RewardValue = 500;
      TotalScore1_Achievements.m_Name = "Rookie ( Reward : " + TotalScore1_Achievements.m_RewardValue + " " + TotalScore1_Achievements.m_RewardType + "s)";
      // Chain head, so no prerequisite and, per the state rule, RevealSended below.
      TotalScore1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      TotalScore1_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalScore1;
      TotalScore1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      TotalScore1_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalScore;
      // 25000 points, printed by the next line as "Score 25000 points".
      TotalScore1_Achievements.m_RequisiteValues = new float[] {25000};
      TotalScore1_Achievements.m_Description = "Score " + TotalScore1_Achievements.m_RequisiteValues[0] + " points";
      TotalScore1_Achievements.m_IsActivatable = true;
      // Index 11.
      TotalScore1_Achievements.m_ProgresiveIndex = 11;
      m_AllAchievements[(int)TotalScore1_Achievements.m_Type] = TotalScore1_Achievements;
      
      // Second lifetime-score tier, requiring TotalScore1.
      AchievementBase TotalScore2_Achievements = new AchievementBase();
      TotalScore2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore2_Name;
      TotalScore2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore2_Description;
      TotalScore2_Achievements.m_Id = "TotalScore2";
      TotalScore2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalScore2";
      TotalScore2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalScore2_Achievements.m_RewardValue = 1000;
      // Traced: "Scorer (Reward : 1000 Coins)".
      TotalScore2_Achievements.m_Name = "Scorer (Reward : " + TotalScore2_Achievements.m_RewardValue + " " + TotalScore2_Achievements.m_RewardType + "s)";
      // Links to TotalScore1. The score chains are the only five-tier chains apart from ReachLevel
      // and SingleCombo.
      TotalScore2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalScore1;
      TotalScore2_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalScore2;
      TotalScore2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalScore2_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalScore;
      // 50000 points, double the first tier.
      TotalScore2_Achievements.m_RequisiteValues = new float[] {50000};
      TotalScore2_Achievements.m_Description = "Score " + TotalScore2_Achievements.m_RequisiteValues[0] + " points";
      TotalScore2_Achievements.m_IsActivatable = true;
      // Index 16.
      TotalScore2_Achievements.m_ProgresiveIndex = 16;
      m_AllAchievements[(int)TotalScore2_Achievements.m_Type] = TotalScore2_Achievements;
      
      // Third lifetime-score tier, paying 2000 coins.
      AchievementBase TotalScore3_Achievements = new AchievementBase();
      TotalScore3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore3_Name;
      TotalScore3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore3_Description;
      TotalScore3_Achievements.m_Id = "TotalScore3";
      TotalScore3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalScore3";
      TotalScore3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalScore3_Achievements.m_RewardValue = 2000;
      // Traced: "Adventurer (Reward : 2000 Coins)".
      TotalScore3_Achievements.m_Name = "Adventurer (Reward : " + TotalScore3_Achievements.m_RewardValue + " " + TotalScore3_Achievements.m_RewardType + "s)";
      TotalScore3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalScore2;
      TotalScore3_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalScore3;
      TotalScore3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalScore3_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalScore;
      // 100000 points. The thresholds double from 25000 through 200000, then jump to 500000.
      TotalScore3_Achievements.m_RequisiteValues = new float[] {100000};
      TotalScore3_Achievements.m_Description = "Score " + TotalScore3_Achievements.m_RequisiteValues[0] + " points";
      TotalScore3_Achievements.m_IsActivatable = true;
      // Index 23.
      TotalScore3_Achievements.m_ProgresiveIndex = 23;
      m_AllAchievements[(int)TotalScore3_Achievements.m_Type] = TotalScore3_Achievements;
      
      // Fourth lifetime-score tier.
      AchievementBase TotalScore4_Achievements = new AchievementBase();
      TotalScore4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore4_Name;
      TotalScore4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore4_Description;
      TotalScore4_Achievements.m_Id = "TotalScore4";
      TotalScore4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalScore4";
      TotalScore4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalScore4_Achievements.m_RewardValue = 3000;
      // Traced: "Steady Soul (Reward : 3000 Coins)".
      TotalScore4_Achievements.m_Name = "Steady Soul (Reward : " + TotalScore4_Achievements.m_RewardValue + " " + TotalScore4_Achievements.m_RewardType + "s)";
      TotalScore4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalScore3;
      TotalScore4_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalScore4;
      TotalScore4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalScore4_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalScore;
      // 200000 points.
      TotalScore4_Achievements.m_RequisiteValues = new float[] {200000};
      TotalScore4_Achievements.m_Description = "Score " + TotalScore4_Achievements.m_RequisiteValues[0] + " points";
      TotalScore4_Achievements.m_IsActivatable = true;
      // Index 43.
      TotalScore4_Achievements.m_ProgresiveIndex = 43;
      m_AllAchievements[(int)TotalScore4_Achievements.m_Type] = TotalScore4_Achievements;
      
      // Top lifetime-score tier, paying 4000 coins.
      AchievementBase TotalScore5_Achievements = new AchievementBase();
      TotalScore5_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore5_Name;
      TotalScore5_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_TotalScore5_Description;
      TotalScore5_Achievements.m_Id = "TotalScore5";
      TotalScore5_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_TotalScore5";
      TotalScore5_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      TotalScore5_Achievements.m_RewardValue = 4000;
      TotalScore5_Achievements.m_Name = "Dedicated (Reward : " + TotalScore5_Achievements.m_RewardValue + " " + TotalScore5_Achievements.m_RewardType + "s)";
      // Links to TotalScore4, the only prerequisite in this file that reaches a fifth score tier.
      TotalScore5_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.TotalScore4;
      TotalScore5_Achievements.m_Type = GlobalVariables.AchievementTypes.TotalScore5;
      TotalScore5_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      TotalScore5_Achievements.m_Goal = GlobalVariables.AchievementGoal.TotalScore;
      // 500000 points. A float of this size still converts without exponent or decimals, so the
      // description reads "Score 500000 points".
      TotalScore5_Achievements.m_RequisiteValues = new float[] {500000};
      TotalScore5_Achievements.m_Description = "Score " + TotalScore5_Achievements.m_RequisiteValues[0] + " points";
      TotalScore5_Achievements.m_IsActivatable = true;
      // Index 52, the largest m_ProgresiveIndex assigned anywhere in the constructor.
      TotalScore5_Achievements.m_ProgresiveIndex = 52;
      m_AllAchievements[(int)TotalScore5_Achievements.m_Type] = TotalScore5_Achievements;
      
      // Opens the per-ride score family with five tiers. The thresholds are 1500, 2500, 3500, 5000
      // and 6500.
      AchievementBase SingleScore1_Achievements = new AchievementBase();
      SingleScore1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore1_Name;
      SingleScore1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore1_Description;
      SingleScore1_Achievements.m_Id = "SingleScore1";
      SingleScore1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleScore1";
      SingleScore1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleScore1_Achievements.m_RewardValue = 250;
      // Traced: "First Step (Reward : 250 Coins)". 250 is the smallest coin reward in the
      // constructor.
      SingleScore1_Achievements.m_Name = "First Step (Reward : " + SingleScore1_Achievements.m_RewardValue + " " + SingleScore1_Achievements.m_RewardType + "s)";
      SingleScore1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SingleScore1_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleScore1;
      SingleScore1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SingleScore1_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleScore;
      // 1500 points in one ride.
      SingleScore1_Achievements.m_RequisiteValues = new float[] {1500};
      SingleScore1_Achievements.m_Description = "Score " + SingleScore1_Achievements.m_RequisiteValues[0] + " points in one ride";
      SingleScore1_Achievements.m_IsActivatable = true;
      // Index 0, the smallest assigned value. It is written explicitly here, whereas some other
      // chain heads leave the field unset.
      SingleScore1_Achievements.m_ProgresiveIndex = 0;
      m_AllAchievements[(int)SingleScore1_Achievements.m_Type] = SingleScore1_Achievements;
      
      // Second per-ride score tier, requiring SingleScore1.
      AchievementBase SingleScore2_Achievements = new AchievementBase();
      SingleScore2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore2_Name;
      SingleScore2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore2_Description;
      SingleScore2_Achievements.m_Id = "SingleScore2";
      SingleScore2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleScore2";
      SingleScore2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleScore2_Achievements.m_RewardValue = 500;
      // Traced: "Try Hard (Reward : 500 Coins)".
      SingleScore2_Achievements.m_Name = "Try Hard (Reward : " + SingleScore2_Achievements.m_RewardValue + " " + SingleScore2_Achievements.m_RewardType + "s)";
      SingleScore2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleScore1;
      SingleScore2_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleScore2;
      SingleScore2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleScore2_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleScore;
      // 2500 points in one ride.
      SingleScore2_Achievements.m_RequisiteValues = new float[] {2500};
      SingleScore2_Achievements.m_Description = "Score " + SingleScore2_Achievements.m_RequisiteValues[0] + " ponits in one ride";
      SingleScore2_Achievements.m_IsActivatable = true;
      // Index 4.
      SingleScore2_Achievements.m_ProgresiveIndex = 4;
      m_AllAchievements[(int)SingleScore2_Achievements.m_Type] = SingleScore2_Achievements;
      
      // Third per-ride score tier.
      AchievementBase SingleScore3_Achievements = new AchievementBase();
      SingleScore3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore3_Name;
      SingleScore3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore3_Description;
      SingleScore3_Achievements.m_Id = "SingleScore3";
      SingleScore3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleScore3";
      SingleScore3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleScore3_Achievements.m_RewardValue = 1000;
      // Traced: "Do Your Best (Reward : 1000 Coins)".
      SingleScore3_Achievements.m_Name = "Do Your Best (Reward : " + SingleScore3_Achievements.m_RewardValue + " " + SingleScore3_Achievements.m_RewardType + "s)";
      SingleScore3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleScore2;
      SingleScore3_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleScore3;
      SingleScore3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleScore3_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleScore;
      // 3500 points, giving "Score 3500 points in one ride".
      SingleScore3_Achievements.m_RequisiteValues = new float[] {3500};
      SingleScore3_Achievements.m_Description = "Score " + SingleScore3_Achievements.m_RequisiteValues[0] + " points in one ride";
      SingleScore3_Achievements.m_IsActivatable = true;
      // Index 9.
      SingleScore3_Achievements.m_ProgresiveIndex = 9;
      m_AllAchievements[(int)SingleScore3_Achievements.m_Type] = SingleScore3_Achievements;
      
      // Fourth per-ride score tier.
      AchievementBase SingleScore4_Achievements = new AchievementBase();
      SingleScore4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore4_Name;
      SingleScore4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore4_Description;
      SingleScore4_Achievements.m_Id = "SingleScore4";
      SingleScore4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleScore4";
      SingleScore4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleScore4_Achievements.m_RewardValue = 1500;
      // Traced: "Become a Legend (Reward : 1500 Coins)".
      SingleScore4_Achievements.m_Name = "Become a Legend (Reward : " + SingleScore4_Achievements.m_RewardValue + " " + SingleScore4_Achievements.m_RewardType + "s)";
      SingleScore4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleScore3;
      SingleScore4_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleScore4;
      SingleScore4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleScore4_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleScore;
      // 5000 points in one ride.
      SingleScore4_Achievements.m_RequisiteValues = new float[] {5000};
      SingleScore4_Achievements.m_Description = "Score " + SingleScore4_Achievements.m_RequisiteValues[0] + " points in one ride";
      SingleScore4_Achievements.m_IsActivatable = true;
      // Index 18.
      SingleScore4_Achievements.m_ProgresiveIndex = 18;
      m_AllAchievements[(int)SingleScore4_Achievements.m_Type] = SingleScore4_Achievements;
      
      // Top per-ride score tier.
      AchievementBase SingleScore5_Achievements = new AchievementBase();
      SingleScore5_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore5_Name;
      SingleScore5_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleScore5_Description;
      SingleScore5_Achievements.m_Id = "SingleScore5";
      SingleScore5_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleScore5";
      SingleScore5_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      SingleScore5_Achievements.m_RewardValue = 2000;
      // Traced: "Unleash the Beast (Reward : 2000 Coins)".
      SingleScore5_Achievements.m_Name = "Unleash the Beast (Reward : " + SingleScore5_Achievements.m_RewardValue + " " + SingleScore5_Achievements.m_RewardType + "s)";
      SingleScore5_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleScore4;
      SingleScore5_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleScore5;
      SingleScore5_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleScore5_Achievements.m_Goal = GlobalVariables.AchievementGoal.SingleScore;
      // 6500 points in one ride, the last of the 1500-to-6500 sequence.
      SingleScore5_Achievements.m_RequisiteValues = new float[] {6500};
      SingleScore5_Achievements.m_Description = "Score " + SingleScore5_Achievements.m_RequisiteValues[0] + " ponits in one ride";
      SingleScore5_Achievements.m_IsActivatable = true;
      // Index 31, the last of 0, 4, 9, 18, 31.
      SingleScore5_Achievements.m_ProgresiveIndex = 31;
      m_AllAchievements[(int)SingleScore5_Achievements.m_Type] = SingleScore5_Achievements;
      
      // Opens the player-level family. Each threshold is a level number rather than an amount, and
      // all five records set m_IsActivatable to false.
      AchievementBase ReachLevel1_Achievements = new AchievementBase();	
      ReachLevel1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel1_Name;
      ReachLevel1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel1_Description;
      ReachLevel1_Achievements.m_Id = "ReachLevel1";
      ReachLevel1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_ReachLevel1";
      ReachLevel1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      ReachLevel1_Achievements.m_RewardValue = 1000;
      // Traced: "Novice (Reward : 1000 Coins)".
      ReachLevel1_Achievements.m_Name = "Novice (Reward : " + ReachLevel1_Achievements.m_RewardValue + " " + ReachLevel1_Achievements.m_RewardType + "s)";
      ReachLevel1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      ReachLevel1_Achievements.m_Type = GlobalVariables.AchievementTypes.ReachLevel1;
      ReachLevel1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      ReachLevel1_Achievements.m_Goal = GlobalVariables.AchievementGoal.ReachLevel;
      // Level 2. The next line prints it as "Reach level 2", with no unit after the number.
      ReachLevel1_Achievements.m_RequisiteValues = new float[] {2};
      ReachLevel1_Achievements.m_Description = "Reach level " + ReachLevel1_Achievements.m_RequisiteValues[0];
      // False, like every ReachLevel, BuyItem and SpellLevel record. No m_ProgresiveIndex is set
      // in any of these blocks.
      ReachLevel1_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)ReachLevel1_Achievements.m_Type] = ReachLevel1_Achievements;
      
      // Second level tier, requiring ReachLevel1.
      AchievementBase ReachLevel2_Achievements = new AchievementBase();
      ReachLevel2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel2_Name;
      ReachLevel2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel2_Description;
      ReachLevel2_Achievements.m_Id = "ReachLevel2";
      ReachLevel2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_ReachLevel2";
      ReachLevel2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      ReachLevel2_Achievements.m_RewardValue = 2000;
      ReachLevel2_Achievements.m_Name = "Apprentice (Reward : " + ReachLevel2_Achievements.m_RewardValue + " " + ReachLevel2_Achievements.m_RewardType + "s)";
      // Links to ReachLevel1. The level chain runs through ReachLevel5.
      ReachLevel2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.ReachLevel1;
      ReachLevel2_Achievements.m_Type = GlobalVariables.AchievementTypes.ReachLevel2;
      ReachLevel2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      ReachLevel2_Achievements.m_Goal = GlobalVariables.AchievementGoal.ReachLevel;
      // Level 4.
      ReachLevel2_Achievements.m_RequisiteValues = new float[] {4};
      ReachLevel2_Achievements.m_Description = "Reach level " + ReachLevel2_Achievements.m_RequisiteValues[0];
      ReachLevel2_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)ReachLevel2_Achievements.m_Type] = ReachLevel2_Achievements;
      
      // Third level tier.
      AchievementBase ReachLevel3_Achievements = new AchievementBase();
      ReachLevel3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel3_Name;
      ReachLevel3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel3_Description;
      ReachLevel3_Achievements.m_Id = "ReachLevel3";
      ReachLevel3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_ReachLevel3";
      ReachLevel3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      ReachLevel3_Achievements.m_RewardValue = 3000;
      // Traced: "Adept (Reward : 3000 Coins)".
      ReachLevel3_Achievements.m_Name = "Adept (Reward : " + ReachLevel3_Achievements.m_RewardValue + " " + ReachLevel3_Achievements.m_RewardType + "s)";
      ReachLevel3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.ReachLevel2;
      ReachLevel3_Achievements.m_Type = GlobalVariables.AchievementTypes.ReachLevel3;
      ReachLevel3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      ReachLevel3_Achievements.m_Goal = GlobalVariables.AchievementGoal.ReachLevel;
      // Level 6.
      ReachLevel3_Achievements.m_RequisiteValues = new float[] {6};
      ReachLevel3_Achievements.m_Description = "Reach level " + ReachLevel3_Achievements.m_RequisiteValues[0];
      ReachLevel3_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)ReachLevel3_Achievements.m_Type] = ReachLevel3_Achievements;
      
      // Fourth level tier.
      AchievementBase ReachLevel4_Achievements = new AchievementBase();
      ReachLevel4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel4_Name;
      ReachLevel4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel4_Description;
      ReachLevel4_Achievements.m_Id = "ReachLevel4";
      ReachLevel4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_ReachLevel4";
      ReachLevel4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      ReachLevel4_Achievements.m_RewardValue = 4000;
      ReachLevel4_Achievements.m_Name = "Expert (Reward : " + ReachLevel4_Achievements.m_RewardValue + " " + ReachLevel4_Achievements.m_RewardType + "s)";
      ReachLevel4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.ReachLevel3;
      ReachLevel4_Achievements.m_Type = GlobalVariables.AchievementTypes.ReachLevel4;
      ReachLevel4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      ReachLevel4_Achievements.m_Goal = GlobalVariables.AchievementGoal.ReachLevel;
      // Level 10. The level thresholds run 2, 4, 6, 10, 15.
      ReachLevel4_Achievements.m_RequisiteValues = new float[] {10};
      ReachLevel4_Achievements.m_Description = "Reach level " + ReachLevel4_Achievements.m_RequisiteValues[0];
      ReachLevel4_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)ReachLevel4_Achievements.m_Type] = ReachLevel4_Achievements;
      
      // Top level tier.
      AchievementBase ReachLevel5_Achievements = new AchievementBase();
      ReachLevel5_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel5_Name;
      ReachLevel5_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_ReachLevel5_Description;
      ReachLevel5_Achievements.m_Id = "ReachLevel5";
      ReachLevel5_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_ReachLevel5";
      ReachLevel5_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      // 5000 coins, the largest reward in the ReachLevel chain.
      ReachLevel5_Achievements.m_RewardValue = 5000;
      // Traced: "Master (Reward : 5000 Coins)".
      ReachLevel5_Achievements.m_Name = "Master (Reward : " + ReachLevel5_Achievements.m_RewardValue + " " + ReachLevel5_Achievements.m_RewardType + "s)";
      ReachLevel5_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.ReachLevel4;
      ReachLevel5_Achievements.m_Type = GlobalVariables.AchievementTypes.ReachLevel5;
      ReachLevel5_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      ReachLevel5_Achievements.m_Goal = GlobalVariables.AchievementGoal.ReachLevel;
      // Level 15.
      ReachLevel5_Achievements.m_RequisiteValues = new float[] {15};
      ReachLevel5_Achievements.m_Description = "Reach level " + ReachLevel5_Achievements.m_RequisiteValues[0];
      ReachLevel5_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)ReachLevel5_Achievements.m_Type] = ReachLevel5_Achievements;
      
      // Opens six standalone purchase records, BuyItem1 to BuyItem6. The local variable is called
      // SwordMaster_Achievements while keys, id and type say BuyItem1; the variable name has no
      // effect outside this block.
      AchievementBase SwordMaster_Achievements = new AchievementBase();
      SwordMaster_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem1_Name;
      SwordMaster_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem1_Description;
      SwordMaster_Achievements.m_Id = "BuyItem1";
      SwordMaster_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_BuyItem1";
      SwordMaster_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SwordMaster_Achievements.m_RewardValue = 1;
      // Traced: "Sword Enthusiast (Reward : 1 Gem)".
      SwordMaster_Achievements.m_Name = "Sword Enthusiast (Reward : " + SwordMaster_Achievements.m_RewardValue + " " + SwordMaster_Achievements.m_RewardType + ")";
      // None, and each of the six purchase records likewise names no prerequisite, so all start
      // RevealSended.
      SwordMaster_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SwordMaster_Achievements.m_Type = GlobalVariables.AchievementTypes.BuyItem1;
      SwordMaster_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SwordMaster_Achievements.m_Goal = GlobalVariables.AchievementGoal.BuyItem;
      // m_BuyItemType is assigned only in the six BuyItem blocks. All six share goal BuyItem and
      // requisite {1}, so this field is what tells them apart.
      SwordMaster_Achievements.m_BuyItemType = GlobalVariables.AchievementBuyItemType.BuySword;
      // A single element holding 1. The description does not read it.
      SwordMaster_Achievements.m_RequisiteValues = new float[] {1};
      // A literal string, not built from m_RequisiteValues, so editing the threshold leaves this
      // text unchanged.
      SwordMaster_Achievements.m_Description = "Buy all swords";
      SwordMaster_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)SwordMaster_Achievements.m_Type] = SwordMaster_Achievements;
      
      // Second purchase record, keyed BuyItem2, with BuyAxe as its item category.
      AchievementBase AxeMaster_Achievements = new AchievementBase();
      AxeMaster_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem2_Name;
      AxeMaster_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem2_Description;
      AxeMaster_Achievements.m_Id = "BuyItem2";
      AxeMaster_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_BuyItem2";
      AxeMaster_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      AxeMaster_Achievements.m_RewardValue = 1;
      AxeMaster_Achievements.m_Name =  "Axe Enthusiast (Reward : " + AxeMaster_Achievements.m_RewardValue + " " + AxeMaster_Achievements.m_RewardType + ")";
      AxeMaster_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      AxeMaster_Achievements.m_Type = GlobalVariables.AchievementTypes.BuyItem2;
      AxeMaster_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      AxeMaster_Achievements.m_Goal = GlobalVariables.AchievementGoal.BuyItem;
      // BuyAxe is the category for this record.
      AxeMaster_Achievements.m_BuyItemType = GlobalVariables.AchievementBuyItemType.BuyAxe;
      AxeMaster_Achievements.m_RequisiteValues = new float[] {1};
      // A literal description like the other purchase records.
      AxeMaster_Achievements.m_Description = "Buy all axes";
      AxeMaster_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)AxeMaster_Achievements.m_Type] = AxeMaster_Achievements;
      
      // Third purchase record, keyed BuyItem3.
      AchievementBase BowMaster_Achievements = new AchievementBase();
      BowMaster_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem3_Name;
      BowMaster_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem3_Description;
      BowMaster_Achievements.m_Id = "BuyItem3";
      BowMaster_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_BuyItem3";
      BowMaster_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      BowMaster_Achievements.m_RewardValue = 1;
      BowMaster_Achievements.m_Name = "Bow Enthusiast (Reward : " + BowMaster_Achievements.m_RewardValue + " " + BowMaster_Achievements.m_RewardType + ")";
      BowMaster_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      BowMaster_Achievements.m_Type = GlobalVariables.AchievementTypes.BuyItem3;
      BowMaster_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      BowMaster_Achievements.m_Goal = GlobalVariables.AchievementGoal.BuyItem;
      // BuyBow is the category for this record.
      BowMaster_Achievements.m_BuyItemType = GlobalVariables.AchievementBuyItemType.BuyBow;
      BowMaster_Achievements.m_RequisiteValues = new float[] {1};
      BowMaster_Achievements.m_Description = "Buy all bows";
      BowMaster_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)BowMaster_Achievements.m_Type] = BowMaster_Achievements;
      
      // Fourth purchase record, keyed BuyItem4.
      AchievementBase ArmorMaster_Achievements = new AchievementBase();
      ArmorMaster_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem4_Name;
      ArmorMaster_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem4_Description;
      ArmorMaster_Achievements.m_Id = "BuyItem4";
      ArmorMaster_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_BuyItem4";
      ArmorMaster_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      ArmorMaster_Achievements.m_RewardValue = 1;
      ArmorMaster_Achievements.m_Name = "Armor Enthusiast (Reward : " + ArmorMaster_Achievements.m_RewardValue + " " + ArmorMaster_Achievements.m_RewardType + ")";
      ArmorMaster_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      ArmorMaster_Achievements.m_Type = GlobalVariables.AchievementTypes.BuyItem4;
      ArmorMaster_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      ArmorMaster_Achievements.m_Goal = GlobalVariables.AchievementGoal.BuyItem;
      // BuyArmor is the category for this record.
      ArmorMaster_Achievements.m_BuyItemType = GlobalVariables.AchievementBuyItemType.BuyArmor;
      ArmorMaster_Achievements.m_RequisiteValues = new float[] {1};
      ArmorMaster_Achievements.m_Description = "Buy all armors";
      ArmorMaster_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)ArmorMaster_Achievements.m_Type] = ArmorMaster_Achievements;
      
      // Fifth purchase record, keyed BuyItem5.
      AchievementBase HorseMaster_Achievements = new AchievementBase();
      HorseMaster_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem5_Name;
      HorseMaster_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem5_Description;
      HorseMaster_Achievements.m_Id = "BuyItem5";
      HorseMaster_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_BuyItem5";
      HorseMaster_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      HorseMaster_Achievements.m_RewardValue = 1;
      HorseMaster_Achievements.m_Name = "Horse Enthusiast (Reward : " + HorseMaster_Achievements.m_RewardValue + " " + HorseMaster_Achievements.m_RewardType + ")";
      HorseMaster_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      HorseMaster_Achievements.m_Type = GlobalVariables.AchievementTypes.BuyItem5;
      HorseMaster_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      HorseMaster_Achievements.m_Goal = GlobalVariables.AchievementGoal.BuyItem;
      // BuyHorse is the category for this record.
      HorseMaster_Achievements.m_BuyItemType = GlobalVariables.AchievementBuyItemType.BuyHorse;
      HorseMaster_Achievements.m_RequisiteValues = new float[] {1};
      HorseMaster_Achievements.m_Description = "Buy all horses";
      HorseMaster_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)HorseMaster_Achievements.m_Type] = HorseMaster_Achievements;
      
      
      // Sixth purchase record, keyed BuyItem6. Its names use the word barding.
      AchievementBase BardingMaster_Achievements = new AchievementBase();
      BardingMaster_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem6_Name;
      BardingMaster_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_BuyItem6_Description;
      BardingMaster_Achievements.m_Id = "BuyItem6";
      BardingMaster_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_BuyItem6";
      BardingMaster_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      BardingMaster_Achievements.m_RewardValue = 1;
      BardingMaster_Achievements.m_Name = "Barding Enthusiast (Reward : " + BardingMaster_Achievements.m_RewardValue + " " + BardingMaster_Achievements.m_RewardType + ")";
      BardingMaster_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      BardingMaster_Achievements.m_Type = GlobalVariables.AchievementTypes.BuyItem6;
      BardingMaster_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      BardingMaster_Achievements.m_Goal = GlobalVariables.AchievementGoal.BuyItem;
      // BuyHorseArmor is the category, paired here with the "Barding" name and description text.
      BardingMaster_Achievements.m_BuyItemType = GlobalVariables.AchievementBuyItemType.BuyHorseArmor;
      BardingMaster_Achievements.m_RequisiteValues = new float[] {1};
      BardingMaster_Achievements.m_Description = "Buy all bardings";
      BardingMaster_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)BardingMaster_Achievements.m_Type] = BardingMaster_Achievements;
      
      // Opens five standalone spell records. Their types are named SpellMaxLevel1 to
      // SpellMaxLevel5, while their keys and ids say SpellLevel.
      AchievementBase SpellLevel1_Achievements = new AchievementBase();
      SpellLevel1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel1_Name;
      SpellLevel1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel1_Description;
      SpellLevel1_Achievements.m_Id = "SpellLevel1";
      SpellLevel1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SpellLevel1";
      SpellLevel1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SpellLevel1_Achievements.m_RewardValue = 2;
      // Traced: "Shield of Mars (Reward : 2 Gems)". Each spell record pays 2 gems.
      SpellLevel1_Achievements.m_Name = "Shield of Mars (Reward : " + SpellLevel1_Achievements.m_RewardValue + " " + SpellLevel1_Achievements.m_RewardType + "s)";
      SpellLevel1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      // The array slot comes from this SpellMaxLevel1 value, not from the SpellLevel1 wording in
      // the keys and id.
      SpellLevel1_Achievements.m_Type = GlobalVariables.AchievementTypes.SpellMaxLevel1;
      SpellLevel1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SpellLevel1_Achievements.m_Goal = GlobalVariables.AchievementGoal.SpellLevel;
      // m_SpellType is assigned only in these five blocks. It names which spell the record
      // follows, since goal and requisite are identical across them.
      SpellLevel1_Achievements.m_SpellType = GlobalVariables.SpellTypes.MagicShield;
      // Each spell record stores 4 here.
      SpellLevel1_Achievements.m_RequisiteValues = new float[] {4};
      // A literal string, not built from m_RequisiteValues, so changing element 0 would not alter
      // this text.
      SpellLevel1_Achievements.m_Description = "Reach level 5 on Magic Shield spell";
      SpellLevel1_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)SpellLevel1_Achievements.m_Type] = SpellLevel1_Achievements;
      
      // Second spell record, following the Healing spell.
      AchievementBase SpellLevel2_Achievements = new AchievementBase();
      SpellLevel2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel2_Name;
      SpellLevel2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel2_Description;
      SpellLevel2_Achievements.m_Id = "SpellLevel2";
      SpellLevel2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SpellLevel2";
      SpellLevel2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SpellLevel2_Achievements.m_RewardValue = 2;
      SpellLevel2_Achievements.m_Name = "Blessing of Apollo (Reward : " + SpellLevel2_Achievements.m_RewardValue + " " + SpellLevel2_Achievements.m_RewardType + "s)";
      SpellLevel2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SpellLevel2_Achievements.m_Type = GlobalVariables.AchievementTypes.SpellMaxLevel2;
      SpellLevel2_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SpellLevel2_Achievements.m_Goal = GlobalVariables.AchievementGoal.SpellLevel;
      // Healing is the spell for this record.
      SpellLevel2_Achievements.m_SpellType = GlobalVariables.SpellTypes.Healing;
      SpellLevel2_Achievements.m_RequisiteValues = new float[] {4};
      SpellLevel2_Achievements.m_Description = "Reach level 5 on Healing spell";
      SpellLevel2_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)SpellLevel2_Achievements.m_Type] = SpellLevel2_Achievements;
      
      // Third spell record, whose SpellTypes value is FireMass.
      AchievementBase SpellLevel3_Achievements = new AchievementBase();
      SpellLevel3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel3_Name;
      SpellLevel3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel3_Description;
      SpellLevel3_Achievements.m_Id = "SpellLevel3";
      SpellLevel3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SpellLevel3";
      SpellLevel3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SpellLevel3_Achievements.m_RewardValue = 2;
      SpellLevel3_Achievements.m_Name = "Flame of Prometheus (Reward : " + SpellLevel3_Achievements.m_RewardValue + " " + SpellLevel3_Achievements.m_RewardType + "s)";
      SpellLevel3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SpellLevel3_Achievements.m_Type = GlobalVariables.AchievementTypes.SpellMaxLevel3;
      SpellLevel3_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SpellLevel3_Achievements.m_Goal = GlobalVariables.AchievementGoal.SpellLevel;
      // FireMass is the spell, while the description text calls it Fireball.
      SpellLevel3_Achievements.m_SpellType = GlobalVariables.SpellTypes.FireMass;
      SpellLevel3_Achievements.m_RequisiteValues = new float[] {4};
      SpellLevel3_Achievements.m_Description = "Reach level 5 on Fireball spell";
      SpellLevel3_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)SpellLevel3_Achievements.m_Type] = SpellLevel3_Achievements;
      
      // Fourth spell record, following Freeze.
      AchievementBase SpellLevel4_Achievements = new AchievementBase();
      SpellLevel4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel4_Name;
      SpellLevel4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel4_Description;
      SpellLevel4_Achievements.m_Id = "SpellLevel4";
      SpellLevel4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SpellLevel4";
      SpellLevel4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SpellLevel4_Achievements.m_RewardValue = 2;
      SpellLevel4_Achievements.m_Name = "Breath of Boreas (Reward : " + SpellLevel4_Achievements.m_RewardValue + " " + SpellLevel4_Achievements.m_RewardType + "s)";
      SpellLevel4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SpellLevel4_Achievements.m_Type = GlobalVariables.AchievementTypes.SpellMaxLevel4;
      SpellLevel4_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SpellLevel4_Achievements.m_Goal = GlobalVariables.AchievementGoal.SpellLevel;
      // Freeze is the spell for this record.
      SpellLevel4_Achievements.m_SpellType = GlobalVariables.SpellTypes.Freeze;
      SpellLevel4_Achievements.m_RequisiteValues = new float[] {4};
      SpellLevel4_Achievements.m_Description = "Reach level 5 on Freeze spell";
      SpellLevel4_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)SpellLevel4_Achievements.m_Type] = SpellLevel4_Achievements;
      
      // Fifth spell record, whose SpellTypes value is LightningHorseman.
      AchievementBase SpellLevel5_Achievements = new AchievementBase();
      SpellLevel5_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel5_Name;
      SpellLevel5_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SpellLevel5_Description;
      SpellLevel5_Achievements.m_Id = "SpellLevel5";
      SpellLevel5_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SpellLevel5";
      SpellLevel5_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SpellLevel5_Achievements.m_RewardValue = 2;
      SpellLevel5_Achievements.m_Name = "Zeus (Reward : " + SpellLevel5_Achievements.m_RewardValue + " " + SpellLevel5_Achievements.m_RewardType + "s)";
      SpellLevel5_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SpellLevel5_Achievements.m_Type = GlobalVariables.AchievementTypes.SpellMaxLevel5;
      SpellLevel5_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SpellLevel5_Achievements.m_Goal = GlobalVariables.AchievementGoal.SpellLevel;
      // LightningHorseman is the spell, while the text below calls it Lightning.
      SpellLevel5_Achievements.m_SpellType = GlobalVariables.SpellTypes.LightningHorseman;
      SpellLevel5_Achievements.m_RequisiteValues = new float[] {4};
      SpellLevel5_Achievements.m_Description = "Reach level 5 on Lightning spell";
      SpellLevel5_Achievements.m_IsActivatable = false;
      m_AllAchievements[(int)SpellLevel5_Achievements.m_Type] = SpellLevel5_Achievements;	

      // Opens the per-ride combo family, SingleCombo1 to SingleCombo5. Thresholds are 4, 6, 8, 10
      // and 12, and gem rewards are 1, 1, 1, 1, 2.
      AchievementBase SingleCombo1_Achievements = new AchievementBase();
      SingleCombo1_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo1_Name;
      SingleCombo1_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo1_Description;
      SingleCombo1_Achievements.m_Id = "SingleCombo1";
      SingleCombo1_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleCombo1";
      SingleCombo1_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleCombo1_Achievements.m_RewardValue = 1;
      // Traced: "Simple Combo (Reward : 1 Gems)".
      SingleCombo1_Achievements.m_Name = "Simple Combo (Reward : " + SingleCombo1_Achievements.m_RewardValue + " " + SingleCombo1_Achievements.m_RewardType + "s)";
      SingleCombo1_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      SingleCombo1_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleCombo1;
      SingleCombo1_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      SingleCombo1_Achievements.m_Goal = GlobalVariables.AchievementGoal.Combo;
      // 4 combo kills.
      SingleCombo1_Achievements.m_RequisiteValues = new float[] {4};
      // The number comes first here. A float plus a string concatenates because one operand is a
      // string, giving "4 combo kills in one ride".
      SingleCombo1_Achievements.m_Description = SingleCombo1_Achievements.m_RequisiteValues[0] +  " combo kills in one ride";
      SingleCombo1_Achievements.m_IsActivatable = true;
      // Index 7.
      SingleCombo1_Achievements.m_ProgresiveIndex = 7;
      m_AllAchievements[(int)SingleCombo1_Achievements.m_Type] = SingleCombo1_Achievements;	
      
      // Second combo tier, requiring SingleCombo1.
      AchievementBase SingleCombo2_Achievements = new AchievementBase();
      SingleCombo2_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo2_Name;
      SingleCombo2_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo2_Description;
      SingleCombo2_Achievements.m_Id = "SingleCombo2";
      SingleCombo2_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleCombo2";
      SingleCombo2_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleCombo2_Achievements.m_RewardValue = 1;
      SingleCombo2_Achievements.m_Name = "Extended Combo (Reward : " + SingleCombo2_Achievements.m_RewardValue + " " + SingleCombo2_Achievements.m_RewardType + "s)";
      // Links to SingleCombo1. The combo chain steps by two kills per tier.
      SingleCombo2_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleCombo1;
      SingleCombo2_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleCombo2;
      SingleCombo2_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleCombo2_Achievements.m_Goal = GlobalVariables.AchievementGoal.Combo;
      // 6 combo kills.
      SingleCombo2_Achievements.m_RequisiteValues = new float[] {6};
      SingleCombo2_Achievements.m_Description = SingleCombo2_Achievements.m_RequisiteValues[0] +  " combo kills in one ride";
      SingleCombo2_Achievements.m_IsActivatable = true;
      // Index 10.
      SingleCombo2_Achievements.m_ProgresiveIndex = 10;
      m_AllAchievements[(int)SingleCombo2_Achievements.m_Type] = SingleCombo2_Achievements;	
      
      // Third combo tier.
      AchievementBase SingleCombo3_Achievements = new AchievementBase();
      SingleCombo3_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo3_Name;
      SingleCombo3_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo3_Description;
      SingleCombo3_Achievements.m_Id = "SingleCombo3";
      SingleCombo3_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleCombo3";
      SingleCombo3_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleCombo3_Achievements.m_RewardValue = 1;
      SingleCombo3_Achievements.m_Name = "Combo Expert (Reward : " + SingleCombo3_Achievements.m_RewardValue + " " + SingleCombo3_Achievements.m_RewardType + "s)";
      SingleCombo3_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleCombo2;
      SingleCombo3_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleCombo3;
      SingleCombo3_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleCombo3_Achievements.m_Goal = GlobalVariables.AchievementGoal.Combo;
      // 8 combo kills.
      SingleCombo3_Achievements.m_RequisiteValues = new float[] {8};
      SingleCombo3_Achievements.m_Description = SingleCombo3_Achievements.m_RequisiteValues[0] +  " combo kills in one ride";
      SingleCombo3_Achievements.m_IsActivatable = true;
      // Index 24.
      SingleCombo3_Achievements.m_ProgresiveIndex = 24;
      m_AllAchievements[(int)SingleCombo3_Achievements.m_Type] = SingleCombo3_Achievements;	
      
      // Fourth combo tier.
      AchievementBase SingleCombo4_Achievements = new AchievementBase();
      SingleCombo4_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo4_Name;
      SingleCombo4_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo4_Description;
      SingleCombo4_Achievements.m_Id = "SingleCombo4";
      SingleCombo4_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleCombo4";
      SingleCombo4_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleCombo4_Achievements.m_RewardValue = 1;
      SingleCombo4_Achievements.m_Name = "Great Combo (Reward : " + SingleCombo4_Achievements.m_RewardValue + " " + SingleCombo4_Achievements.m_RewardType + "s)";
      SingleCombo4_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleCombo3;
      SingleCombo4_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleCombo4;
      SingleCombo4_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleCombo4_Achievements.m_Goal = GlobalVariables.AchievementGoal.Combo;
      // 10 combo kills.
      SingleCombo4_Achievements.m_RequisiteValues = new float[] {10};
      SingleCombo4_Achievements.m_Description = SingleCombo4_Achievements.m_RequisiteValues[0] +  " combo kills in one ride";
      SingleCombo4_Achievements.m_IsActivatable = true;
      // Index 29.
      SingleCombo4_Achievements.m_ProgresiveIndex = 29;
      m_AllAchievements[(int)SingleCombo4_Achievements.m_Type] = SingleCombo4_Achievements;	
      
      // Top combo tier, the only one in its chain paying 2 gems.
      AchievementBase SingleCombo5_Achievements = new AchievementBase();
      SingleCombo5_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo5_Name;
      SingleCombo5_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_SingleCombo5_Description;
      SingleCombo5_Achievements.m_Id = "SingleCombo5";
      SingleCombo5_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_SingleCombo5";
      SingleCombo5_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      SingleCombo5_Achievements.m_RewardValue = 2;
      // Traced: "Combo Mania (Reward : 2 Gems)".
      SingleCombo5_Achievements.m_Name = "Combo Mania (Reward : " + SingleCombo5_Achievements.m_RewardValue + " " + SingleCombo5_Achievements.m_RewardType + "s)";
      SingleCombo5_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.SingleCombo4;
      SingleCombo5_Achievements.m_Type = GlobalVariables.AchievementTypes.SingleCombo5;
      SingleCombo5_Achievements.m_State = GlobalVariables.AchievementStates.Hidden;
      SingleCombo5_Achievements.m_Goal = GlobalVariables.AchievementGoal.Combo;
      // 12 combo kills, giving "12 combo kills in one ride".
      SingleCombo5_Achievements.m_RequisiteValues = new float[] {12};
      SingleCombo5_Achievements.m_Description = SingleCombo5_Achievements.m_RequisiteValues[0] +  " combo kills in one ride";
      SingleCombo5_Achievements.m_IsActivatable = true;
      // Index 47.
      SingleCombo5_Achievements.m_ProgresiveIndex = 47;
      m_AllAchievements[(int)SingleCombo5_Achievements.m_Type] = SingleCombo5_Achievements;	

      // From here to the end every record is a standalone one-ride challenge with no prerequisite
      // and state RevealSended. Their m_RequisiteValues hold two or three elements instead of one.
      AchievementBase JustFireDamage_Achievements = new AchievementBase();
      JustFireDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustFireDamage_Name;
      JustFireDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustFireDamage_Description;
      JustFireDamage_Achievements.m_Id = "JustFireDamage";
      JustFireDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustFireDamage";
      JustFireDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustFireDamage_Achievements.m_RewardValue = 2000;
      JustFireDamage_Achievements.m_Name = "Fire to Death (Reward : " + JustFireDamage_Achievements.m_RewardValue + " " + JustFireDamage_Achievements.m_RewardType + "s)";
      JustFireDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      JustFireDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustFireDamage;
      JustFireDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustFireDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustFireDamage;
      // new float[2] starts both elements at 0. The damage-source records (fire, spear, trap,
      // pikeman, lancer, mounted warrior) all store 1 in element 0 and 0 in element 1, and
      // obstacle stores the same pair in its first two elements.
      JustFireDamage_Achievements.m_RequisiteValues = new float[2];
      JustFireDamage_Achievements.m_RequisiteValues[0] = 1;
      // Writes the value the fresh array already holds, so removing this line would change nothing
      // at run time.
      JustFireDamage_Achievements.m_RequisiteValues[1] = 0;
      // Set before the description here. The description does not read it, so the order of these
      // two lines does not matter.
      JustFireDamage_Achievements.m_IsActivatable = true;
      // A literal description that reads no requisite element.
      JustFireDamage_Achievements.m_Description = "Get damage only from fire";
      // Index 28.
      JustFireDamage_Achievements.m_ProgresiveIndex = 28;
      m_AllAchievements[(int)JustFireDamage_Achievements.m_Type] = JustFireDamage_Achievements;	
      
      // Challenge to kill a number of enemies in one ride without killing pikemen. The type and
      // goal are named DontKillInfantry.
      AchievementBase DontKillInfantry_Achievements = new AchievementBase();
      DontKillInfantry_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_DontKillInfantry_Name;
      DontKillInfantry_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_DontKillInfantry_Description;
      // m_RequisiteIndexForDescription holds 1, the element that the description below prints. It
      // is assigned only in the four DontKill records and DontTakeAnyPowerup (all 1) and in
      // JustObstacleDamage (2).
      DontKillInfantry_Achievements.m_RequisiteIndexForDescription = 1;
      DontKillInfantry_Achievements.m_Id = "DontKillInfantry";
      DontKillInfantry_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_DontKillInfantry";
      DontKillInfantry_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      DontKillInfantry_Achievements.m_RewardValue = 2000;
      DontKillInfantry_Achievements.m_Name = "Spare the Pikemen (Reward : " + DontKillInfantry_Achievements.m_RewardValue + " " + DontKillInfantry_Achievements.m_RewardType + "s)";
      DontKillInfantry_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      DontKillInfantry_Achievements.m_Type = GlobalVariables.AchievementTypes.DontKillInfantry;
      DontKillInfantry_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      DontKillInfantry_Achievements.m_Goal = GlobalVariables.AchievementGoal.DontKillInfantry;
      DontKillInfantry_Achievements.m_RequisiteValues = new float[2];
      // This layout stores 0 in element 0 and the kill count in element 1, the reverse of the Pure
      // and Specialist records, which put 20 in element 0.
      DontKillInfantry_Achievements.m_RequisiteValues[0] = 0;
      DontKillInfantry_Achievements.m_RequisiteValues[1] = 20;
      // Traced: element 1 is 20, so the text reads "Kill 20 enemies in one ride without killing
      // any pikeman".
      DontKillInfantry_Achievements.m_Description = "Kill " + DontKillInfantry_Achievements.m_RequisiteValues[1] + " enemies in one ride without killing any pikeman";
      DontKillInfantry_Achievements.m_IsActivatable = true;
      // Index 6.
      DontKillInfantry_Achievements.m_ProgresiveIndex = 6;
      m_AllAchievements[(int)DontKillInfantry_Achievements.m_Type] = DontKillInfantry_Achievements;	

      // Per-ride challenge whose type and goal are named DontKillArcher while its text speaks of
      // spearmen. The code uses the enum names as they stand.
      AchievementBase DontKillArcher_Achievements = new AchievementBase();
      DontKillArcher_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_DontKillArcher_Name;
      DontKillArcher_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_DontKillArcher_Description;
      // Points the description at element 1, as in the other DontKill records.
      DontKillArcher_Achievements.m_RequisiteIndexForDescription = 1;
      DontKillArcher_Achievements.m_Id = "DontKillArcher";
      DontKillArcher_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_DontKillArcher";
      DontKillArcher_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      DontKillArcher_Achievements.m_RewardValue = 2000;
      DontKillArcher_Achievements.m_Name = "Spare the Spearmen (Reward : " + DontKillArcher_Achievements.m_RewardValue + " " + DontKillArcher_Achievements.m_RewardType + "s)";
      DontKillArcher_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      DontKillArcher_Achievements.m_Type = GlobalVariables.AchievementTypes.DontKillArcher;
      DontKillArcher_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      DontKillArcher_Achievements.m_Goal = GlobalVariables.AchievementGoal.DontKillArcher;
      DontKillArcher_Achievements.m_RequisiteValues = new float[2];
      DontKillArcher_Achievements.m_RequisiteValues[0] = 0;
      // 20 in element 1, with element 0 left at 0.
      DontKillArcher_Achievements.m_RequisiteValues[1] = 20;
      // Traced: "Kill 20 enemies in one ride without killing any spearman".
      DontKillArcher_Achievements.m_Description = "Kill " + DontKillArcher_Achievements.m_RequisiteValues[1] + " enemies in one ride without killing any spearman";
      DontKillArcher_Achievements.m_IsActivatable = true;
      // Index 21.
      DontKillArcher_Achievements.m_ProgresiveIndex = 21;
      m_AllAchievements[(int)DontKillArcher_Achievements.m_Type] = DontKillArcher_Achievements;	

      // Per-ride challenge that rules out killing trappers.
      AchievementBase DontKillTrapper_Achievements = new AchievementBase();
      DontKillTrapper_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_DontKillTrapper_Name;
      DontKillTrapper_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_DontKillTrapper_Description;
      // Description index 1, matching the element printed below.
      DontKillTrapper_Achievements.m_RequisiteIndexForDescription = 1;
      DontKillTrapper_Achievements.m_Id = "DontKillTrapper";
      DontKillTrapper_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_DontKillTrapper";
      DontKillTrapper_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      DontKillTrapper_Achievements.m_RewardValue = 2000;
      DontKillTrapper_Achievements.m_Name = "Spare the Trappers (Reward : " + DontKillTrapper_Achievements.m_RewardValue + " " + DontKillTrapper_Achievements.m_RewardType + "s)";
      DontKillTrapper_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      DontKillTrapper_Achievements.m_Type = GlobalVariables.AchievementTypes.DontKillTrapper;
      DontKillTrapper_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      DontKillTrapper_Achievements.m_Goal = GlobalVariables.AchievementGoal.DontKillTrapper;
      DontKillTrapper_Achievements.m_RequisiteValues = new float[2];
      DontKillTrapper_Achievements.m_RequisiteValues[0] = 0;
      DontKillTrapper_Achievements.m_RequisiteValues[1] = 20;
      // Traced: "Kill 20 enemies in one ride without killing any trappers.", with the trailing
      // period coming from the literal.
      DontKillTrapper_Achievements.m_Description = "Kill " + DontKillTrapper_Achievements.m_RequisiteValues[1] + " enemies in one ride without killing any trappers.";
      DontKillTrapper_Achievements.m_IsActivatable = true;
      // Index 37.
      DontKillTrapper_Achievements.m_ProgresiveIndex = 37;
      m_AllAchievements[(int)DontKillTrapper_Achievements.m_Type] = DontKillTrapper_Achievements;	

      // Per-ride challenge that rules out killing lancers. The type is named DontKillHorseman.
      AchievementBase DontKillHorseman_Achievements = new AchievementBase();
      DontKillHorseman_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_DontKillHorseman_Name;
      DontKillHorseman_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_DontKillHorseman_Description;
      // Description index 1, the last DontKill record to set it.
      DontKillHorseman_Achievements.m_RequisiteIndexForDescription = 1;
      DontKillHorseman_Achievements.m_Id = "DontKillHorseman";
      DontKillHorseman_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_DontKillHorseman";
      DontKillHorseman_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      DontKillHorseman_Achievements.m_RewardValue = 2000;
      DontKillHorseman_Achievements.m_Name = "Spare to Lancers (Reward : " + DontKillHorseman_Achievements.m_RewardValue + " " + DontKillHorseman_Achievements.m_RewardType + "s)";
      DontKillHorseman_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      DontKillHorseman_Achievements.m_Type = GlobalVariables.AchievementTypes.DontKillHorseman;
      DontKillHorseman_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      DontKillHorseman_Achievements.m_Goal = GlobalVariables.AchievementGoal.DontKillHorseman;
      DontKillHorseman_Achievements.m_RequisiteValues = new float[2];
      DontKillHorseman_Achievements.m_RequisiteValues[0] = 0;
      DontKillHorseman_Achievements.m_RequisiteValues[1] = 20;
      // Traced: element 1 is 20, giving "Kill 20 enemies in one ride without killing any
      // lancers.".
      DontKillHorseman_Achievements.m_Description = "Kill " + DontKillHorseman_Achievements.m_RequisiteValues[1] + " enemies in one ride without killing any lancers.";
      DontKillHorseman_Achievements.m_IsActivatable = true;
      // Index 41.
      DontKillHorseman_Achievements.m_ProgresiveIndex = 41;
      m_AllAchievements[(int)DontKillHorseman_Achievements.m_Type] = DontKillHorseman_Achievements;	

      // Damage-source challenge for thrown spears. The type is named JustArrowDamage.
      AchievementBase JustArrowDamage_Achievements = new AchievementBase();
      JustArrowDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustArrowDamage_Name;
      JustArrowDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustArrowDamage_Description;
      JustArrowDamage_Achievements.m_Id = "JustArrowDamage";
      JustArrowDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustArrowDamage";
      JustArrowDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustArrowDamage_Achievements.m_RewardValue = 1000;
      // Traced: "Spear Magnet (Reward : 1000 Coins)". This is the smallest reward among the
      // challenges.
      JustArrowDamage_Achievements.m_Name = "Spear Magnet (Reward : " + JustArrowDamage_Achievements.m_RewardValue + " " + JustArrowDamage_Achievements.m_RewardType + "s)";
      JustArrowDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      JustArrowDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustArrowDamage;
      JustArrowDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustArrowDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustArrowDamage;
      JustArrowDamage_Achievements.m_RequisiteValues = new float[2];
      // Same 1 and 0 pair as JustFireDamage.
      JustArrowDamage_Achievements.m_RequisiteValues[0] = 1;
      JustArrowDamage_Achievements.m_RequisiteValues[1] = 0;
      JustArrowDamage_Achievements.m_IsActivatable = true;
      // A literal description.
      JustArrowDamage_Achievements.m_Description = "Get damage only from spears thrown.";
      // Index 25.
      JustArrowDamage_Achievements.m_ProgresiveIndex = 25;
      m_AllAchievements[(int)JustArrowDamage_Achievements.m_Type] = JustArrowDamage_Achievements;	

      // Per-ride challenge to kill without spells. Its count sits in element 0, and the block does
      // not set m_RequisiteIndexForDescription.
      AchievementBase PureWarrior_Achievements = new AchievementBase();
      PureWarrior_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_PureWarrior_Name;
      PureWarrior_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_PureWarrior_Description;
      PureWarrior_Achievements.m_Id = "PureWarrior";
      PureWarrior_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_PureWarrior";
      PureWarrior_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      PureWarrior_Achievements.m_RewardValue = 2000;
      PureWarrior_Achievements.m_Name = "Pure Warrior (Reward : " + PureWarrior_Achievements.m_RewardValue + " " + PureWarrior_Achievements.m_RewardType + "s)";
      PureWarrior_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      PureWarrior_Achievements.m_Type = GlobalVariables.AchievementTypes.PureWarrior;
      PureWarrior_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      PureWarrior_Achievements.m_Goal = GlobalVariables.AchievementGoal.PureWarrior;
      PureWarrior_Achievements.m_RequisiteValues = new float[2];
      // 20 in element 0 and 0 in element 1. The Pure, DontUseMeleeWeapon and Specialist records
      // share this shape.
      PureWarrior_Achievements.m_RequisiteValues[0] = 20;
      PureWarrior_Achievements.m_RequisiteValues[1] = 0;
      // Traced: "Kill 20 enemies in one ride without using spells.".
      PureWarrior_Achievements.m_Description = "Kill " + PureWarrior_Achievements.m_RequisiteValues[0] + " enemies in one ride without using spells.";
      PureWarrior_Achievements.m_IsActivatable = true;
      // Index 44.
      PureWarrior_Achievements.m_ProgresiveIndex = 44;
      m_AllAchievements[(int)PureWarrior_Achievements.m_Type] = PureWarrior_Achievements;	
      
      // Per-ride challenge to kill without melee weapons, paying 3000 coins.
      AchievementBase DontUseMeleeWeapon_Achievements = new AchievementBase();
      DontUseMeleeWeapon_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_DontUseMeleeWeapon_Name;
      DontUseMeleeWeapon_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_DontUseMeleeWeapon_Description;
      DontUseMeleeWeapon_Achievements.m_Id = "DontUseMeleeWeapon";
      DontUseMeleeWeapon_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_DontUseMeleeWeapon";
      DontUseMeleeWeapon_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      DontUseMeleeWeapon_Achievements.m_RewardValue = 3000;
      // Traced: "Arcane Ranger (Reward : 3000 Coins)".
      DontUseMeleeWeapon_Achievements.m_Name = "Arcane Ranger (Reward : " + DontUseMeleeWeapon_Achievements.m_RewardValue + " " + DontUseMeleeWeapon_Achievements.m_RewardType + "s)";
      DontUseMeleeWeapon_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      DontUseMeleeWeapon_Achievements.m_Type = GlobalVariables.AchievementTypes.DontUseMeleeWeapon;
      DontUseMeleeWeapon_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      DontUseMeleeWeapon_Achievements.m_Goal = GlobalVariables.AchievementGoal.DontUseMeleeWeapon;
      DontUseMeleeWeapon_Achievements.m_RequisiteValues = new float[2];
      DontUseMeleeWeapon_Achievements.m_RequisiteValues[0] = 20;
      DontUseMeleeWeapon_Achievements.m_RequisiteValues[1] = 0;
      // Element 0 is 20, giving "Kill 20 enemies in one ride without using melee weapons.".
      DontUseMeleeWeapon_Achievements.m_Description = "Kill " + DontUseMeleeWeapon_Achievements.m_RequisiteValues[0] + " enemies in one ride without using melee weapons.";
      DontUseMeleeWeapon_Achievements.m_IsActivatable = true;
      // Index 34.
      DontUseMeleeWeapon_Achievements.m_ProgresiveIndex = 34;
      m_AllAchievements[(int)DontUseMeleeWeapon_Achievements.m_Type] = DontUseMeleeWeapon_Achievements;	

      // Per-ride bow-kill challenge. Its 5000-coin reward is the largest among the challenges.
      AchievementBase PureArcher_Achievements = new AchievementBase();
      PureArcher_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_PureArcher_Name;
      PureArcher_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_PureArcher_Description;
      PureArcher_Achievements.m_Id = "PureArcher";
      PureArcher_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_PureArcher";
      PureArcher_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      PureArcher_Achievements.m_RewardValue = 5000;
      // Traced: "Pure Archer (Reward : 5000 Coins)".
      PureArcher_Achievements.m_Name = "Pure Archer (Reward : " + PureArcher_Achievements.m_RewardValue + " " + PureArcher_Achievements.m_RewardType + "s)";
      PureArcher_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      PureArcher_Achievements.m_Type = GlobalVariables.AchievementTypes.PureArcher;
      PureArcher_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      PureArcher_Achievements.m_Goal = GlobalVariables.AchievementGoal.PureArcher;
      PureArcher_Achievements.m_RequisiteValues = new float[2];
      PureArcher_Achievements.m_RequisiteValues[0] = 20;
      PureArcher_Achievements.m_RequisiteValues[1] = 0;
      // Traced: "Kill 20 enemies with bow in one ride.".
      PureArcher_Achievements.m_Description = "Kill " + PureArcher_Achievements.m_RequisiteValues[0] + " enemies with bow in one ride.";
      PureArcher_Achievements.m_IsActivatable = true;
      // Index 48.
      PureArcher_Achievements.m_ProgresiveIndex = 48;
      m_AllAchievements[(int)PureArcher_Achievements.m_Type] = PureArcher_Achievements;	

      // Per-ride challenge for kills with the Fireball spell, paying 2 gems.
      AchievementBase FireballSpecialist_Achievements = new AchievementBase();
      FireballSpecialist_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_FireballSpecialist_Name;
      FireballSpecialist_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_FireballSpecialist_Description;
      FireballSpecialist_Achievements.m_Id = "FireballSpecialist";
      FireballSpecialist_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_FireballSpecialist";
      FireballSpecialist_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      FireballSpecialist_Achievements.m_RewardValue = 2;
      FireballSpecialist_Achievements.m_Name = "Fire Mage (Reward : " + FireballSpecialist_Achievements.m_RewardValue + " " + FireballSpecialist_Achievements.m_RewardType + "s)";
      FireballSpecialist_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      FireballSpecialist_Achievements.m_Type = GlobalVariables.AchievementTypes.FireballSpecialist;
      FireballSpecialist_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      FireballSpecialist_Achievements.m_Goal = GlobalVariables.AchievementGoal.FireballSpecialist;
      FireballSpecialist_Achievements.m_RequisiteValues = new float[2];
      FireballSpecialist_Achievements.m_RequisiteValues[0] = 20;
      FireballSpecialist_Achievements.m_RequisiteValues[1] = 0;
      // Traced: "Kill 20 enemies with Fireball spell in one ride.".
      FireballSpecialist_Achievements.m_Description = "Kill " + FireballSpecialist_Achievements.m_RequisiteValues[0] + " enemies with Fireball spell in one ride.";
      FireballSpecialist_Achievements.m_IsActivatable = true;
      // Index 38.
      FireballSpecialist_Achievements.m_ProgresiveIndex = 38;
      m_AllAchievements[(int)FireballSpecialist_Achievements.m_Type] = FireballSpecialist_Achievements;	

      // Per-ride challenge for kills with the Lightning spell, paying 2 gems.
      AchievementBase LightningSpecialist_Achievements = new AchievementBase();
      LightningSpecialist_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_LightningSpecialist_Name;
      LightningSpecialist_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_LightningSpecialist_Description;
      LightningSpecialist_Achievements.m_Id = "LightningSpecialist";
      LightningSpecialist_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_LightningSpecialist";
      LightningSpecialist_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      LightningSpecialist_Achievements.m_RewardValue = 2;
      LightningSpecialist_Achievements.m_Name = "Lightning Caster (Reward : " + LightningSpecialist_Achievements.m_RewardValue + " " + LightningSpecialist_Achievements.m_RewardType + "s)";
      LightningSpecialist_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      LightningSpecialist_Achievements.m_Type = GlobalVariables.AchievementTypes.LightningSpecialist;
      LightningSpecialist_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      LightningSpecialist_Achievements.m_Goal = GlobalVariables.AchievementGoal.LightningSpecialist;
      LightningSpecialist_Achievements.m_RequisiteValues = new float[2];
      LightningSpecialist_Achievements.m_RequisiteValues[0] = 20;
      LightningSpecialist_Achievements.m_RequisiteValues[1] = 0;
      // Traced: "Kill 20 enemies with Lightning spell in one ride".
      LightningSpecialist_Achievements.m_Description = "Kill " + LightningSpecialist_Achievements.m_RequisiteValues[0] + " enemies with Lightning spell in one ride";
      LightningSpecialist_Achievements.m_IsActivatable = true;
      // Index 46.
      LightningSpecialist_Achievements.m_ProgresiveIndex = 46;
      m_AllAchievements[(int)LightningSpecialist_Achievements.m_Type] = LightningSpecialist_Achievements;	

      // Damage-source challenge for obstacles. It is the only record with a three-element
      // requisite array.
      AchievementBase JustObstacleDamage_Achievements = new AchievementBase();
      JustObstacleDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustObstacleDamage_Name;
      JustObstacleDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustObstacleDamage_Description;
      // Index 2 points the description at the third element, the 2000 distance set below.
      JustObstacleDamage_Achievements.m_RequisiteIndexForDescription = 2;
      JustObstacleDamage_Achievements.m_Id = "JustObstacleDamage";
      JustObstacleDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustObstacleDamage";
      JustObstacleDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustObstacleDamage_Achievements.m_RewardValue = 2000;
      JustObstacleDamage_Achievements.m_Name = "Hug the Obstacles (Reward : " + JustObstacleDamage_Achievements.m_RewardValue + " " + JustObstacleDamage_Achievements.m_RewardType + "s)";
      JustObstacleDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      JustObstacleDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustObstacleDamage;
      JustObstacleDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustObstacleDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustObstacleDamage;
      // Three elements. The first two follow the same 1 and 0 pattern as the other damage-source
      // records, and element 2 adds a distance.
      JustObstacleDamage_Achievements.m_RequisiteValues = new float[3];
      JustObstacleDamage_Achievements.m_RequisiteValues[0] = 1;
      JustObstacleDamage_Achievements.m_RequisiteValues[1] = 0;
      // 2000 is the distance the description prints.
      JustObstacleDamage_Achievements.m_RequisiteValues[2] = 2000;
      // Traced: "Get damage only from obstacles and run at least 2000 m".
      JustObstacleDamage_Achievements.m_Description = "Get damage only from obstacles and run at least " + JustObstacleDamage_Achievements.m_RequisiteValues[2] + " m";
      JustObstacleDamage_Achievements.m_IsActivatable = true;
      // Index 15.
      JustObstacleDamage_Achievements.m_ProgresiveIndex = 15;
      m_AllAchievements[(int)JustObstacleDamage_Achievements.m_Type] = JustObstacleDamage_Achievements;	

      // Damage-source challenge for traps.
      AchievementBase JustTrapDamage_Achievements = new AchievementBase();
      JustTrapDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustTrapDamage_Name;
      JustTrapDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustTrapDamage_Description;
      JustTrapDamage_Achievements.m_Id = "JustTrapDamage";
      JustTrapDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustTrapDamage";
      JustTrapDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustTrapDamage_Achievements.m_RewardValue = 2000;
      JustTrapDamage_Achievements.m_Name = "Heading to the Traps (Reward : " + JustTrapDamage_Achievements.m_RewardValue + " " + JustTrapDamage_Achievements.m_RewardType + "s)";
      JustTrapDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      JustTrapDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustTrapDamage;
      JustTrapDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustTrapDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustTrapDamage;
      JustTrapDamage_Achievements.m_RequisiteValues = new float[2];
      JustTrapDamage_Achievements.m_RequisiteValues[0] = 1;
      // Same 1 and 0 pair, with no third element.
      JustTrapDamage_Achievements.m_RequisiteValues[1] = 0;
      JustTrapDamage_Achievements.m_Description = "Get damage only from traps";
      JustTrapDamage_Achievements.m_IsActivatable = true;
      // Index 42.
      JustTrapDamage_Achievements.m_ProgresiveIndex = 42;
      m_AllAchievements[(int)JustTrapDamage_Achievements.m_Type] = JustTrapDamage_Achievements;	

      // Damage-source challenge for pikemen. The variable is named JustPikemanDamage while keys,
      // id and type say JustInfantry.
      AchievementBase JustPikemanDamage_Achievements = new AchievementBase();
      JustPikemanDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustInfantryDamage_Name;
      JustPikemanDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustInfantryDamage_Description;
      JustPikemanDamage_Achievements.m_Id = "JustInfantryDamage";
      JustPikemanDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustInfantryDamage";
      JustPikemanDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustPikemanDamage_Achievements.m_RewardValue = 2000;
      JustPikemanDamage_Achievements.m_Name = "Not Afraid of Pikes (Reward : " + JustPikemanDamage_Achievements.m_RewardValue + " " + JustPikemanDamage_Achievements.m_RewardType + "s)";
      JustPikemanDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      // The slot comes from JustInfantryDamage, the type, not from the variable name.
      JustPikemanDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustInfantryDamage;
      JustPikemanDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustPikemanDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustInfantryDamage;
      JustPikemanDamage_Achievements.m_RequisiteValues = new float[2];
      JustPikemanDamage_Achievements.m_RequisiteValues[0] = 1;
      JustPikemanDamage_Achievements.m_RequisiteValues[1] = 0;
      JustPikemanDamage_Achievements.m_Description = "Get damage only from the pikemen";
      JustPikemanDamage_Achievements.m_IsActivatable = true;
      // Index 12.
      JustPikemanDamage_Achievements.m_ProgresiveIndex = 12;
      m_AllAchievements[(int)JustPikemanDamage_Achievements.m_Type] = JustPikemanDamage_Achievements;	

      // Damage-source challenge for lancers, typed JustHorsemanDamage.
      AchievementBase JustHorsemanDamage_Achievements = new AchievementBase();
      JustHorsemanDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustHorsemanDamage_Name;
      JustHorsemanDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustHorsemanDamage_Description;
      JustHorsemanDamage_Achievements.m_Id = "JustHorsemanDamage";
      JustHorsemanDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustHorsemanDamage";
      JustHorsemanDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustHorsemanDamage_Achievements.m_RewardValue = 2000;
      JustHorsemanDamage_Achievements.m_Name = "Catch the Lancers (Reward : " + JustHorsemanDamage_Achievements.m_RewardValue + " " + JustHorsemanDamage_Achievements.m_RewardType + "s)";
      JustHorsemanDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      JustHorsemanDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustHorsemanDamage;
      JustHorsemanDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustHorsemanDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustHorsemanDamage;
      JustHorsemanDamage_Achievements.m_RequisiteValues = new float[2];
      JustHorsemanDamage_Achievements.m_RequisiteValues[0] = 1;
      JustHorsemanDamage_Achievements.m_RequisiteValues[1] = 0;
      // A literal description naming lancers.
      JustHorsemanDamage_Achievements.m_Description = "Get damage only from the lancers";
      JustHorsemanDamage_Achievements.m_IsActivatable = true;
      // Index 50.
      JustHorsemanDamage_Achievements.m_ProgresiveIndex = 50;
      m_AllAchievements[(int)JustHorsemanDamage_Achievements.m_Type] = JustHorsemanDamage_Achievements;	

      // Damage-source challenge for mounted warriors. Its keys use JustHorseWarrior without the
      // Damage suffix that the id and type carry.
      AchievementBase JustHorseWarriorDamage_Achievements = new AchievementBase();
      JustHorseWarriorDamage_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_JustHorseWarrior_Name;
      JustHorseWarriorDamage_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_JustHorseWarrior_Description;
      JustHorseWarriorDamage_Achievements.m_Id = "JustHorseWarriorDamage";
      JustHorseWarriorDamage_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_JustHorseWarriorDamage";
      JustHorseWarriorDamage_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Coin;
      JustHorseWarriorDamage_Achievements.m_RewardValue = 2000;
      JustHorseWarriorDamage_Achievements.m_Name = "Deadly Companion (Reward : " + JustHorseWarriorDamage_Achievements.m_RewardValue + " " + JustHorseWarriorDamage_Achievements.m_RewardType + "s)";
      JustHorseWarriorDamage_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      JustHorseWarriorDamage_Achievements.m_Type = GlobalVariables.AchievementTypes.JustHorseWarriorDamage;
      JustHorseWarriorDamage_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      JustHorseWarriorDamage_Achievements.m_Goal = GlobalVariables.AchievementGoal.JustHorseWarriorDamage;
      JustHorseWarriorDamage_Achievements.m_RequisiteValues = new float[2];
      JustHorseWarriorDamage_Achievements.m_RequisiteValues[0] = 1;
      JustHorseWarriorDamage_Achievements.m_RequisiteValues[1] = 0;
      // A literal description.
      JustHorseWarriorDamage_Achievements.m_Description = "Get damage only from the Mounted Warriors";
      JustHorseWarriorDamage_Achievements.m_IsActivatable = true;
      // Index 30.
      JustHorseWarriorDamage_Achievements.m_ProgresiveIndex = 30;
      m_AllAchievements[(int)JustHorseWarriorDamage_Achievements.m_Type] = JustHorseWarriorDamage_Achievements;	
      
      // Challenge to kill without taking powerups, paying 2 gems.
      AchievementBase DontTakeAnyPowerup_Achievements = new AchievementBase();
      DontTakeAnyPowerup_Achievements.m_NameKey = LocalizationManager.LocalizationKeys.Achievements_DontTakeAnyPowerup_Name;
      DontTakeAnyPowerup_Achievements.m_DescKey = LocalizationManager.LocalizationKeys.Achievements_DontTakeAnyPowerup_Description;
      // Description index 1, matching where the kill count 20 is stored.
      DontTakeAnyPowerup_Achievements.m_RequisiteIndexForDescription = 1;
      DontTakeAnyPowerup_Achievements.m_Id = "DontTakeAnyPowerup";
      DontTakeAnyPowerup_Achievements.m_AndroidId = "YOUR_ANDROID_ACHIEVEMENT_ID_DontTakeAnyPowerup";
      DontTakeAnyPowerup_Achievements.m_RewardType = GlobalVariables.AchievementRewardType.Gem;
      DontTakeAnyPowerup_Achievements.m_RewardValue = 2;
      DontTakeAnyPowerup_Achievements.m_Name = "Fair Play (Reward : " + DontTakeAnyPowerup_Achievements.m_RewardValue + " " + DontTakeAnyPowerup_Achievements.m_RewardType + "s)";
      DontTakeAnyPowerup_Achievements.m_PrerequisiteAchievement = GlobalVariables.AchievementTypes.None;
      DontTakeAnyPowerup_Achievements.m_Type = GlobalVariables.AchievementTypes.DontTakeAnyPowerup;
      DontTakeAnyPowerup_Achievements.m_State = GlobalVariables.AchievementStates.RevealSended;
      DontTakeAnyPowerup_Achievements.m_Goal = GlobalVariables.AchievementGoal.DontTakeAnyPowerup;
      DontTakeAnyPowerup_Achievements.m_RequisiteValues = new float[2];
      DontTakeAnyPowerup_Achievements.m_RequisiteValues[0] = 0;
      // 20 in element 1, with element 0 left at 0, the same shape as the DontKill records.
      DontTakeAnyPowerup_Achievements.m_RequisiteValues[1] = 20;
      // Written as a literal rather than built from element 1, so changing the 20 above does not
      // change this text; both must be edited together.
      DontTakeAnyPowerup_Achievements.m_Description = "Kill 20 enemies without taking any powerups";
      DontTakeAnyPowerup_Achievements.m_IsActivatable = true;
      // Index 39.
      DontTakeAnyPowerup_Achievements.m_ProgresiveIndex = 39;
      // The last store. Once it runs the constructor returns, and any array slot no block wrote is
      // left null.
      m_AllAchievements[(int)DontTakeAnyPowerup_Achievements.m_Type] = DontTakeAnyPowerup_Achievements;
      
    }
}
