/*
 * Sets up the mission selection scene and handles its two exits. On start it switches the global
 * game state to mission mode and, if the shared mission table is still null, builds all 50
 * missions into MissionManager.m_MissionItems, each placed by its own index. SelecMission uses
 * that table: it calls SetEvent on the mission at MissionManager.m_SelectedMissionIndex, then
 * swaps the selection root for the mission start panel. BackToMainMenu sets the ReturnMainMenu
 * state, shows a progress indicator, waits one second in a coroutine and then loads the transition
 * scene with the main menu queued as the next scene type. The order matters: once ReturnMainMenu
 * is set, SelecMission returns without doing anything, and Start puts the state back to Missions
 * on the next visit.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// MonoBehaviour for the selection scene. Its GameObject fields are assigned in the Unity
/// inspector. Its public methods take no arguments, so they can be bound directly to UI events.
/// </summary>
public class MissionSelection : MonoBehaviour
{
    public UILabel 			m_Label; 					

    public UIInput			missionNumber;
	/// <summary>
	/// Panel that SelecMission activates after a mission is chosen. It must be assigned in the
	/// inspector, otherwise the SetActive call on it throws.
	/// </summary>
	public GameObject		m_MissionStartUI;
	/// <summary>
	/// Selection screen root. SelecMission hides it, and nothing in this class shows it again.
	/// </summary>
	public GameObject		m_RootUI;
	/// <summary>
	/// Shown by BackToMainMenu to cover the one-second wait and the load that follows. It is never
	/// hidden here because the scene is replaced.
	/// </summary>
	public GameObject		m_ProgressIndicator;


	// Use this for initialization
	void Start () {
	    // These are set on every entry to the scene. That also overwrites a ReturnMainMenu state
	    // left by an earlier BackToMainMenu, so SelecMission stops ignoring calls after the player
	    // comes back to this scene.
	    GlobalVariables.m_MissionModeActive = true;
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Missions;
		GlobalVariables.m_SceneType = GlobalVariables.SceneTypes.Missions;
		
		// m_MissionItems is reached through the MissionManager type, so it is static and outlives
		// this component and the scene. The null check builds the table only on the first visit;
		// later visits reuse the same mission objects with whatever state they hold.
		if (MissionManager.m_MissionItems==null)
        {
            CreateMissions();			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Builds the whole mission table in one pass. Every entry has the same shape: name and
    /// description localization keys, the mission index, a weapon type index, a value that never
    /// decreases from 500 at index 0 to 4000 at index 49, an indicator array, then four ints. As
    /// the inline comments mark, the first int is the kill victory, the second the run target and
    /// the third the kill-rate percent. Positions an entry does not set hold -1.
    /// </summary>
    void CreateMissions()
    {
        // A new array replaces any earlier table wholesale, which is why Start calls this only
        // while the table is null. The size must exceed the largest mission index, 49. Any slot no
        // entry writes to stays null.
        MissionManager.m_MissionItems = new MissionBase[50];

        // Kill mission: the indicator array holds Kill and the first int, 10 here, is the kill
        // victory count. The run, kill-rate and last positions are -1.
        MissionAwakening mission0 = new MissionAwakening(
            LocalizationManager.LocalizationKeys.Missions_AWAKENING_Name,
            LocalizationManager.LocalizationKeys.Mission_AWAKENING_Desc,
            0,			//index
            0,			//weapon type index
            500,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            10,			//kill victory
            -1,
            -1,
            -1);
        // The slot comes from the mission object's own m_MissionIndex, not from the order of these
        // statements. Two entries reporting the same index leave only the later one in the table.
        // An index of 50 or more throws IndexOutOfRangeException here.
        MissionManager.m_MissionItems[mission0.m_MissionIndex] = mission0;
        
        // Run mission: the kill slot is -1 and the second int, 1500 here, is the run victory
        // value.
        MissionScoutingTheLand mission1 = new MissionScoutingTheLand(
            LocalizationManager.LocalizationKeys.Mission_SCOUTINGTHELAND_Name,
            LocalizationManager.LocalizationKeys.Mission_SCOUTINGTHELAND_Desc,
            1,			//index
            0,			//weapon type index
            1000,    
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run    
            },
            -1,			
            1500,		//run victory
            -1,
            -1);
        MissionManager.m_MissionItems[mission1.m_MissionIndex] = mission1;

        // The fifth argument mostly rises by 125 every two missions: 1125, 1125, 1250, 1250 and so
        // on. The exceptions are the jump from 500 to 1000 at the start, the steps 2500, 2600,
        // 2750 around index 26, and 2875 being shared by indices 30 to 32.
        MissionAgainstTheTide mission2 = new MissionAgainstTheTide(
            LocalizationManager.LocalizationKeys.Mission_AGAINSTTHETIDE_Name,
            LocalizationManager.LocalizationKeys.Mission_AGAINSTTHETIDE_Desc,
            2,			//index
            0,			//weapon type index
            1125,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            30,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission2.m_MissionIndex] = mission2;

        MissionStirringUpTheHornetsNest mission3 = new MissionStirringUpTheHornetsNest(
            LocalizationManager.LocalizationKeys.Mission_STIRRINGUPTHEHORNETSNEST_Name,
            LocalizationManager.LocalizationKeys.Mission_STIRRINGUPTHEHORNETSNEST_Desc,
            3,			//index
            0,			//weapon type index
            1125,  
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            40,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission3.m_MissionIndex] = mission3;

        // This entry passes a one-element array made with new [1] instead of naming an indicator,
        // so its single element is the enum's zero value. Only the last int, 6, is set. The same
        // form appears at indices 13, 22, 32, 43 and 48, with last values 12, 15, 12, 15 and 50.
        // This is also the first entry whose weapon type index is not 0.
        MissionRage mission4 = new MissionRage(
            LocalizationManager.LocalizationKeys.Mission_RAGE_Name,
            LocalizationManager.LocalizationKeys.Mission_RAGE_Desc,
            4,			//index
            1,			//weapon type index
            1250,
            new MissionManager.MissionIndicatorType[1],
            -1,			
            -1,		
            -1,
            6);
        MissionManager.m_MissionItems[mission4.m_MissionIndex] = mission4;

        MissionFlammableCargo mission5 = new MissionFlammableCargo(
            LocalizationManager.LocalizationKeys.Mission_FLAMMABLECARGO_Name,
            LocalizationManager.LocalizationKeys.Mission_FLAMMABLECARGO_Desc,
            5,			//index
            0,			//weapon type index
            1250,     
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            3000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission5.m_MissionIndex] = mission5;

        // KillRate mission: it sets two values where kill and run entries set one. Here that is a
        // run value of 3000 and 70 in the kill-rate position, a 70% rate per its inline comment,
        // while the kill victory stays -1. Indices 17, 27, 29, 39 and 47 follow the same shape
        // with rates of 85 or 90 and run values of 3000 or 4000.
        MissionClearingTheWay mission6 = new MissionClearingTheWay(
            LocalizationManager.LocalizationKeys.Mission_CLEARINGTHEWAY_Name,
            LocalizationManager.LocalizationKeys.Mission_CLEARINGTHEWAY_Desc,
            6,			//index
            0,			//weapon type index
            1375,  
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.KillRate   
            },
            -1,			
            3000,		//run
            70,         //70% kill rate
            -1);
        MissionManager.m_MissionItems[mission6.m_MissionIndex] = mission6;

        MissionArsonist mission7 = new MissionArsonist(
            LocalizationManager.LocalizationKeys.Mission_ARSONIST_Name,
            LocalizationManager.LocalizationKeys.Mission_ARSONIST_Desc,
            7,			//index
            0,			//weapon type index
            1375,   
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            40,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission7.m_MissionIndex] = mission7;

        MissionEarlyWinter mission8 = new MissionEarlyWinter(
            LocalizationManager.LocalizationKeys.Mission_EARLYWINTER_Name,
            LocalizationManager.LocalizationKeys.Mission_EARLYWINTER_Desc,
            8,			//index
            0,			//weapon type index
            1500,  
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            40,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission8.m_MissionIndex] = mission8;

        MissionTakingTheThornyPath mission9 = new MissionTakingTheThornyPath(
            LocalizationManager.LocalizationKeys.Mission_TAKINGTHETHORNYPATH_Name,
            LocalizationManager.LocalizationKeys.Mission_TAKINGTHETHORNYPATH_Desc,
            9,			//index
            2,			//weapon type index
            1500,    
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            80,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission9.m_MissionIndex] = mission9;

        // Kill counts do not rise with the index. This entry needs 3 while its neighbours need 40
        // to 80, and similarly low counts appear at index 24 (4), 41 (5) and 49 (10). Check the
        // table as a whole before changing one count.
        MissionClearMessage mission10 = new MissionClearMessage(
            LocalizationManager.LocalizationKeys.Mission_ACLEARMESSAGE_Name,
            LocalizationManager.LocalizationKeys.Mission_ACLEARMESSAGE_Desc,
            10,			//index
            0,			//weapon type index
            1625, 
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            3,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission10.m_MissionIndex] = mission10;

        MissionStealthAttack mission11 = new MissionStealthAttack(
            LocalizationManager.LocalizationKeys.Mission_STEALTHATTACK_Name,
            LocalizationManager.LocalizationKeys.Mission_STEALTHATTACK_Desc,
            11,			//index
            0,			//weapon type index
            1625,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            60,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission11.m_MissionIndex] = mission11;

        MissionTreacherousAmbush mission12 = new MissionTreacherousAmbush(
            LocalizationManager.LocalizationKeys.Mission_TREACHEROUSAMBUSH_Name,
            LocalizationManager.LocalizationKeys.Mission_TREACHEROUSAMBUSH_Desc,
            12,			//index
            0,			//weapon type index
            1750,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            3000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission12.m_MissionIndex] = mission12;

        MissionLightningFast mission13 = new MissionLightningFast(
            LocalizationManager.LocalizationKeys.Mission_LIGHTNINGFAST_Name,
            LocalizationManager.LocalizationKeys.Mission_LIGHTNINGFAST_Desc,
            13,			//index
            0,			//weapon type index
            1750,  
            new MissionManager.MissionIndicatorType[1],
            -1,			
            -1,		
            -1,
            12);
        MissionManager.m_MissionItems[mission13.m_MissionIndex] = mission13;

        // Non-zero weapon type indices fall on every fifth mission starting at 4 and count up by
        // one. Mission 4 gets 1, 9 gets 2, this one (14) gets 3, and so on up to mission 49 with
        // 10, which is (index + 1) / 5. Every other mission uses 0.
        MissionCavalryRaid mission14 = new MissionCavalryRaid(
            LocalizationManager.LocalizationKeys.Mission_CAVALRYRAID_Name,
            LocalizationManager.LocalizationKeys.Mission_CAVALRYRAID_Desc,
            14,			//index
            3,			//weapon type index
            1875,    
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            50,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission14.m_MissionIndex] = mission14;

        MissionWhistlingArrows mission15 = new MissionWhistlingArrows(
            LocalizationManager.LocalizationKeys.Mission_WHISTLINGARROWS_Name,
            LocalizationManager.LocalizationKeys.Mission_WHISTLINGARROWS_Desc,
            15,			//index
            0,			//weapon type index
            1875,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission15.m_MissionIndex] = mission15;

        MissionPullBack mission16 = new MissionPullBack(
            LocalizationManager.LocalizationKeys.Mission_PULLBACK_Name,
            LocalizationManager.LocalizationKeys.Mission_PULLBACK_Desc,
            16,			//index
            0,			//weapon type index
            2000,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            2500,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission16.m_MissionIndex] = mission16;

        MissionRevenge mission17 = new MissionRevenge(
            LocalizationManager.LocalizationKeys.Mission_REVENGE_Name,
            LocalizationManager.LocalizationKeys.Mission_REVENGE_Desc,
            17,			//index
            0,			//weapon type index
            2000,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.KillRate   
            },
            -1,			
            3000,		//run
            85,         //85% kill rate
            -1);
        MissionManager.m_MissionItems[mission17.m_MissionIndex] = mission17;

        MissionSpellCaster mission18 = new MissionSpellCaster(
            LocalizationManager.LocalizationKeys.Mission_SPELLCASTER_Name,
            LocalizationManager.LocalizationKeys.Mission_SPELLCASTER_Desc,
            18,			//index
            0,			//weapon type index
            2125,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            50,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission18.m_MissionIndex] = mission18;

        MissionChangeTactics mission19 = new MissionChangeTactics(
            LocalizationManager.LocalizationKeys.Mission_CHANGETACTICS_Name,
            LocalizationManager.LocalizationKeys.Mission_CHANGETACTICS_Desc,
            19,			//index
            4,			//weapon type index
            2125,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission19.m_MissionIndex] = mission19;

        MissionBraveManRun mission20 = new MissionBraveManRun(
            LocalizationManager.LocalizationKeys.Mission_BRAVEMENRUN_Name,
            LocalizationManager.LocalizationKeys.Mission_BRAVEMENRUN_Desc,
            20,			//index
            0,			//weapon type index
            2250,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            2000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission20.m_MissionIndex] = mission20;

        MissionDeadlyPursuit mission21 = new MissionDeadlyPursuit(
            LocalizationManager.LocalizationKeys.Mission_DEADLYPURSUIT_Name,
            LocalizationManager.LocalizationKeys.Mission_DEADLYPURSUIT_Desc,
            21,			//index
            0,			//weapon type index
            2250,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission21.m_MissionIndex] = mission21;

        MissionLastDitchEffort mission22 = new MissionLastDitchEffort(
            LocalizationManager.LocalizationKeys.Mission_ALASTDITCHEFFORT_Name,
            LocalizationManager.LocalizationKeys.Mission_ALASTDITCHEFFORT_Desc,
            22,			//index
            0,			//weapon type index
            2375,
            new MissionManager.MissionIndicatorType[1],
            -1,			
            -1,		
            -1,
            15);
        MissionManager.m_MissionItems[mission22.m_MissionIndex] = mission22;

        // Run targets vary rather than rise: 1500 at index 1, 3000 at 5 and 12, 2500 at 16, 2000
        // at 20, 4500 here, 4000 at 28, 30 and 46, 4500 at 35 and 3000 at 40.
        MissionFarFromHome mission23 = new MissionFarFromHome(
            LocalizationManager.LocalizationKeys.Mission_FARFROMHOME_Name,
            LocalizationManager.LocalizationKeys.Mission_FARFROMHOME_Desc,
            23,			//index
            0,			//weapon type index
            2375,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            4500,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission23.m_MissionIndex] = mission23;

        MissionWitchHunt mission24 = new MissionWitchHunt(
            LocalizationManager.LocalizationKeys.Mission_WITCHHUNT_Name,
            LocalizationManager.LocalizationKeys.Mission_WITCHHUNT_Desc,
            24,			//index
            5,			//weapon type index
            2500,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            4,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission24.m_MissionIndex] = mission24;

        MissionHeightAdvantage mission25 = new MissionHeightAdvantage(
            LocalizationManager.LocalizationKeys.Mission_HEIGHTADVANTAGE_Name,
            LocalizationManager.LocalizationKeys.Mission_HEIGHTADVANTAGE_Desc,
            25,			//index
            0,			//weapon type index
            2500,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            60,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission25.m_MissionIndex] = mission25;

        MissionDarkCloudsOnTheHorizon mission26 = new MissionDarkCloudsOnTheHorizon(
            LocalizationManager.LocalizationKeys.Mission_DARKCLOUDSONTHEHORIZON_Name,
            LocalizationManager.LocalizationKeys.Mission_DARKCLOUDSONTHEHORIZON_Desc,
            26,			//index
            0,			//weapon type index
            2600,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            60,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission26.m_MissionIndex] = mission26;

        MissionLeaveNoWitnesses mission27 = new MissionLeaveNoWitnesses(
            LocalizationManager.LocalizationKeys.Mission_LEAVENOWITNESSES_Name,
            LocalizationManager.LocalizationKeys.Mission_LEAVENOWITNESSES_Desc,
            27,			//index
            0,			//weapon type index
            2600,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.KillRate   
            },
            -1,			
            3000,		//run
            90,         //90% kill rate
            -1);
        MissionManager.m_MissionItems[mission27.m_MissionIndex] = mission27;

        MissionHeatIntolerance mission28 = new MissionHeatIntolerance(
            LocalizationManager.LocalizationKeys.Mission_HEATINTOLERANCE_Name,
            LocalizationManager.LocalizationKeys.Mission_HEATINTOLERANCE_Desc,
            28,			//index
            0,			//weapon type index
            2750,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            4000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission28.m_MissionIndex] = mission28;

        MissionLiveByTheSword mission29 = new MissionLiveByTheSword(
            LocalizationManager.LocalizationKeys.Mission_LIVEBYTHESWORD_Name,
            LocalizationManager.LocalizationKeys.Mission_LIVEBYTHESWORD_Desc,
            29,			//index
            6,			//weapon type index
            2750,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.KillRate   
            },
            -1,			
            3000,		//run
            85,         //85% kill rate
            -1);
        MissionManager.m_MissionItems[mission29.m_MissionIndex] = mission29;

        MissionDieBySword mission30 = new MissionDieBySword(
            LocalizationManager.LocalizationKeys.Mission_DIEBYTHESWORD_Name,
            LocalizationManager.LocalizationKeys.Mission_DIEBYTHESWORD_Desc,
            30,			//index
            0,			//weapon type index
            2875,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            4000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission30.m_MissionIndex] = mission30;

        MissionFrozenLands mission31 = new MissionFrozenLands(
            LocalizationManager.LocalizationKeys.Mission_FROZENLANDS_Name,
            LocalizationManager.LocalizationKeys.Mission_FROZENLANDS_Desc,
            31,			//index
            0,			//weapon type index
            2875,
             new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            80,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission31.m_MissionIndex] = mission31;

        // Third entry in a row with 2875 as its fifth argument. After it the pairing resumes one
        // step later, with 3000 alone at 33 followed by two entries at 3125.
        MissionChasingTheSwarm mission32 = new MissionChasingTheSwarm(
            LocalizationManager.LocalizationKeys.Mission_CHASINGTHESWARM_Name,
            LocalizationManager.LocalizationKeys.Mission_CHASINGTHESWARM_Desc,
            32,			//index
            0,			//weapon type index
            2875,
             new MissionManager.MissionIndicatorType[1],
            -1,			
            -1,		
            -1,
            12);
        MissionManager.m_MissionItems[mission32.m_MissionIndex] = mission32;

        MissionBurningLands mission33 = new MissionBurningLands(
            LocalizationManager.LocalizationKeys.Mission_BURNINGLANDS_Name,
            LocalizationManager.LocalizationKeys.Mission_BURNINGLANDS_Desc,
            33,			//index
            0,			//weapon type index
            3000,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            90,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission33.m_MissionIndex] = mission33;

        MissionPerfectStorm mission34 = new MissionPerfectStorm(
            LocalizationManager.LocalizationKeys.Mission_PERFECTSTORM_Name,
            LocalizationManager.LocalizationKeys.Mission_PERFECTSTORM_Desc,
            34,			//index
            7,			//weapon type index
            3125,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission34.m_MissionIndex] = mission34;

        MissionThroughTheSpikes mission35 = new MissionThroughTheSpikes(
            LocalizationManager.LocalizationKeys.Mission_THROUGHTHESPIKES_Name,
            LocalizationManager.LocalizationKeys.Mission_THROUGHTHESPIKES_Desc,
            35,			//index
            0,			//weapon type index
            3125,    
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            4500,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission35.m_MissionIndex] = mission35;

        MissionWithoutBloodShed mission36 = new MissionWithoutBloodShed(
            LocalizationManager.LocalizationKeys.Mission_WITHOUTBLOODSHED_Name,
            LocalizationManager.LocalizationKeys.Mission_WITHOUTBLOODSHED_Desc,
            36,			//index
            0,			//weapon type index
            3250,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            60,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission36.m_MissionIndex] = mission36;

        MissionSteelAgainstFire mission37 = new MissionSteelAgainstFire(
            LocalizationManager.LocalizationKeys.Mission_STEELAGAINSTFIRE_Name,
            LocalizationManager.LocalizationKeys.Mission_STEELAGAINSTFIRE_Desc,
            37,			//index
            0,			//weapon type index
            3250,
             new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission37.m_MissionIndex] = mission37;

        MissionThunderClouds mission38 = new MissionThunderClouds(
            LocalizationManager.LocalizationKeys.Mission_THUNDERCLOUDS_Name,
            LocalizationManager.LocalizationKeys.Mission_THUNDERCLOUDS_Desc,
            38,			//index
            0,			//weapon type index
            3375,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            80,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission38.m_MissionIndex] = mission38;

        MissionSwordsDrawn mission39 = new MissionSwordsDrawn(
            LocalizationManager.LocalizationKeys.Mission_SWORDSDRAWN_Name,
            LocalizationManager.LocalizationKeys.Mission_SWORDSDRAWN_Desc,
            39,			//index
            8,			//weapon type index
            3375,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.KillRate   
            },
            -1,			
            4000,		//run
            85,         //85% kill rate
            -1);
        MissionManager.m_MissionItems[mission39.m_MissionIndex] = mission39;

        MissionFragileArtifacts mission40 = new MissionFragileArtifacts(
            LocalizationManager.LocalizationKeys.Mission_FRAGILEARTIFACTS_Name,
            LocalizationManager.LocalizationKeys.Mission_FRAGILEARTIFACTS_Desc,
            40,			//index
            0,			//weapon type index
            3500,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            3000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission40.m_MissionIndex] = mission40;

        MissionLawEnforcer mission41 = new MissionLawEnforcer(
            LocalizationManager.LocalizationKeys.Mission_LAWENFORCER_Name,
            LocalizationManager.LocalizationKeys.Mission_LAWENFORCER_Desc,
            41,			//index
            0,			//weapon type index
            3500,     
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            5,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission41.m_MissionIndex] = mission41;

        MissionPassingTheGuards mission42 = new MissionPassingTheGuards(
            LocalizationManager.LocalizationKeys.Mission_PASSINGTHEGUARDS_Name,
            LocalizationManager.LocalizationKeys.Mission_PASSINGTHEGUARDS_Desc,
            42,			//index
            0,			//weapon type index
            3625,
             new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            90,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission42.m_MissionIndex] = mission42;

        MissionUpRootingTheThorns mission43 = new MissionUpRootingTheThorns(
            LocalizationManager.LocalizationKeys.Mission_UPROOTINGTHETHORNS_Name,
            LocalizationManager.LocalizationKeys.Mission_UPROOTINGTHETHORNS_Desc,
            43,			//index
            0,			//weapon type index
            3625,
             new MissionManager.MissionIndicatorType[1],
            -1,			
            -1,		
            -1,
            15);
        MissionManager.m_MissionItems[mission43.m_MissionIndex] = mission43;

        MissionDangerouslyClose mission44 = new MissionDangerouslyClose(
            LocalizationManager.LocalizationKeys.Mission_DANGEROUSLYCLOSE_Name,
            LocalizationManager.LocalizationKeys.Mission_DANGEROUSLYCLOSE_Desc,
            44,			//index
            9,			//weapon type index
            3750,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission44.m_MissionIndex] = mission44;

        MissionEvasionAndAggression mission45 = new MissionEvasionAndAggression(
            LocalizationManager.LocalizationKeys.Mission_EVASIONANDAGGRESSION_Name,
            LocalizationManager.LocalizationKeys.Mission_EVASIONANDAGGRESSION_Desc,
            45,			//index
            0,			//weapon type index
            3750,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            100,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission45.m_MissionIndex] = mission45;

        MissionInevitableEnding mission46 = new MissionInevitableEnding(
            LocalizationManager.LocalizationKeys.Mission_INEVITABLEENDING_Name,
            LocalizationManager.LocalizationKeys.Mission_INEVITABLEENDING_Desc,
            46,			//index
            0,			//weapon type index
            3875,    
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Run   
            },
            -1,			
            4000,		//run
            -1,
            -1);
        MissionManager.m_MissionItems[mission46.m_MissionIndex] = mission46;

        MissionEradication mission47 = new MissionEradication(
            LocalizationManager.LocalizationKeys.Mission_ERADICATION_Name,
            LocalizationManager.LocalizationKeys.Mission_ERADICATION_Desc,
            47,			//index
            0,			//weapon type index
            3875,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.KillRate   
            },
            -1,			
            4000,		//run
            90,         //90% kill rate
            -1);
        MissionManager.m_MissionItems[mission47.m_MissionIndex] = mission47;

        // Last entry of the one-element-array form. Its final value of 50 is far above the 6 to 15
        // used by the other entries of this form.
        MissionBlastInSuccession mission48 = new MissionBlastInSuccession(
            LocalizationManager.LocalizationKeys.Mission_BLASTSINSUCCESSION_Name,
            LocalizationManager.LocalizationKeys.Mission_BLASTSINSUCCESSION_Desc,
            48,			//index
            0,			//weapon type index
            4000,
            new MissionManager.MissionIndicatorType[1],
            -1,			
            -1,		
            -1,
            50);
        MissionManager.m_MissionItems[mission48.m_MissionIndex] = mission48;

        // Final entry: index 49 fills the last of the 50 slots. Another mission needs both a new
        // index and a larger allocation above.
        MissionFinalExecution mission49 = new MissionFinalExecution(
            LocalizationManager.LocalizationKeys.Mission_FINALEXECUTION_Name,
            LocalizationManager.LocalizationKeys.Mission_FINALEXECUTION_Desc,
            49,			//index
            10,			//weapon type index
            4000,
            new MissionManager.MissionIndicatorType[] { 
                        MissionManager.MissionIndicatorType.Kill   
            },
            10,			//kill victory
            -1,
            -1,
            -1);
        MissionManager.m_MissionItems[mission49.m_MissionIndex] = mission49;

    }

	/// <summary>
	/// Activates the chosen mission and moves from the selection screen to the start screen.
	/// MissionManager.m_SelectedMissionIndex is written outside this class. It must lie between 0
	/// and 49 and point at a filled slot, otherwise the lookup below throws
	/// IndexOutOfRangeException or NullReferenceException.
	/// </summary>
	public void SelecMission()
	{
		// BackToMainMenu sets this state before its one-second wait. A selection made in that
		// window would otherwise show the start panel over a scene that is about to be replaced,
		// so the call does nothing instead.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
		{
			return;
		}
		
		// SetEvent runs before the panels swap, so whatever it sets up on the mission is in place
		// by the time the start panel becomes active.
		MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].SetEvent();
		// Activating the start panel and hiding the root leaves only the start panel visible.
		m_MissionStartUI.SetActive(true);
		m_RootUI.SetActive(false);
	}
	/// <summary>
	/// Begins the return to the main menu. The state change blocks SelecMission, the indicator
	/// appears, and the actual scene switch happens in WaitBackToMainMenu one second later. Nothing
	/// guards against a second call, so calling it twice starts two coroutines and two loads.
	/// </summary>
	public void BackToMainMenu()
	{
		// Setting the state before the wait is what makes SelecMission's early return cover the
		// whole one-second delay.
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.ReturnMainMenu;
		m_ProgressIndicator.SetActive(true);
		// The coroutine is started by name as a string. Renaming WaitBackToMainMenu without
		// updating this literal means it no longer starts. Starting it by name also lets
		// StopCoroutine with the same string cancel it.
		StartCoroutine("WaitBackToMainMenu");
	}
	/// <summary>
	/// Delayed half of BackToMainMenu. It runs on this component, so disabling or destroying the
	/// component's GameObject during the wait stops it before the scene changes.
	/// </summary>
	IEnumerator WaitBackToMainMenu()
	{
		// WaitForSeconds counts scaled game time. If Time.timeScale is 0, this wait never finishes
		// and the scene never changes.
		yield return new WaitForSeconds(1.0f);

		// The next scene type is written before the load starts because the load goes to the
		// transition scene named in GlobalVariables, not straight to the main menu.
		GlobalVariables.m_NextSceneType  = GlobalVariables.SceneTypes.MainMenu;
		// The AsyncOperation this returns is not kept, so the coroutine neither waits on nor
		// tracks the load; it simply ends after starting it.
		Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
	}
    
}
