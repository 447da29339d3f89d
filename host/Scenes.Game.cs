// The Game scene (a run): the player, the road of tiles, the spawners, the pools' prefabs, the managers and the in-game
// menus, as the scene and its prefabs hold them. Tiles and bodies are boxes; art is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	// Layers the code masks: 8 tile, 9 player, 10 enemy, 11 enemy horse, 12 player sword; 13 holds the runes' symbols.
	const int TileLayer = 8, PlayerLayer = 9, EnemyLayer = 10, HorseLayer = 11, SwordLayer = 12, RuneLayer = 13;
	/// <summary>
	/// TileMask is 1 &lt;&lt; 8 = 256. TargetMask is 1024 | 2048 | 8192 = 11264, so the player's
	/// sweeps and arrows reach enemies, enemy horses and rune symbols, but not the player layer (9)
	/// or the sword layer (12).
	/// </summary>
	const int TileMask = 1 << TileLayer, TargetMask = (1 << EnemyLayer) | (1 << HorseLayer) | (1 << RuneLayer);
	// A tile is 80 long with a waypoint every 8; a fork shifts its branches 20 to either side, so tiles never overlap.
	const float TileLength = 80f, WayPointStep = 8f, BranchShift = 20f;

	/// <summary>
	/// Builds the whole run scene in dependency order: the camera, then the player and its spells
	/// and ragdoll, then the managers with their pooled prefabs, then the HUD and menus that point
	/// at all of those, then the tutorial. Each later step reads objects made earlier, so moving a
	/// block up can leave a field pointing at nothing.
	/// </summary>
	static void Game()
	{
		// The sound states are set before anything is built. The windows' set is the riding states
		// plus every menu and transition state of a run, so window sounds keep playing through a
		// pause, a resurrection wait, game over, mission result, restart and return.
		s_SoundStates = s_RidingStates;
		s_WindowSoundStates = s_RidingStates.Concat(new[] { GlobalVariables.GameStates.Pause, GlobalVariables.GameStates.WaitingResurrection,
			GlobalVariables.GameStates.GameOverMenu, GlobalVariables.GameStates.MissionResultMenu, GlobalVariables.GameStates.Restart,
			GlobalVariables.GameStates.ReturnMainMenu }).ToArray();
		// These register longer placeholder clips under the names the castle gate
		// (CastleDoor_Open) and the horse archer's attack (HorseArcherAttack) look up later, at 3
		// s and 1.4 s.
		Clip("CastleDoor_Open", 3f); Clip("HorseArcherAttack", 1.4f);
		// The camera node carries both Camera and CameraOrientation. CameraOrientation is fetched
		// again further down and given the player, menu, fade and tutorial.
		GameObject camera = Node("Main Camera", null, typeof(Camera), typeof(CameraOrientation));
		camera.tag = "MainCamera";
		// This places the camera 6 up and 12 behind the world origin, where the player starts.
		camera.transform.position = new Vector3(0f, 6f, -12f);
		Camera mainCamera = camera.GetComponent<Camera>();

		// The player: Runner, inputs and controller on one object on the player layer, with the sword's reach on the sword layer.
		GameObject player = Node("Player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(Runner), typeof(PlayerInputs), typeof(PlayerController));
		// The player body sits on layer 9, which is the layer the spear prefab's m_PlayerLayerMask
		// (1 << PlayerLayer) hits.
		player.layer = PlayerLayer;
		// The body is kinematic, so physics never pushes the player; only code moves it.
		player.GetComponent<Rigidbody>().isKinematic = true;
		// The box is 3 tall with its centre at 1.5, so its bottom rests on the player's origin.
		player.GetComponent<BoxCollider>().size = new Vector3(1.5f, 3f, 3f);
		player.GetComponent<BoxCollider>().center = new Vector3(0f, 1.5f, 0f);
		Runner runner = player.GetComponent<Runner>();
		// The Knight node holds the rider's Animation. Player() later reads that Animation through
		// runner.m_Knight, so this assignment must come first.
		runner.m_Knight = Node("Knight", player.transform, typeof(Animation), typeof(RiderAnimationSetup)).transform;
		Node("CustomInputManager", null, typeof(CustomInputManager));
		runner.m_RiderIdle = "Idle";
		runner.m_Camera = mainCamera;
		// Runner aims at the same 11264 mask the arrows use: enemies, their horses and runes.
		runner.m_EnemyLayerMask = TargetMask;
		runner.m_SlowMotionSpeed = 0.25f;
		// The weapon-path node is a child of the player and holds its own Animation. It does not
		// play on start, so the code starts it.
		runner.m_WeaponPathAnimation = Node("WeaponPath", player.transform, typeof(Animation)).GetComponent<Animation>();
		runner.m_WeaponPathAnimation.playAutomatically = false;
		// The left path box is centred at x = -2 and is 4 wide, so it spans -4..0. The right one
		// spans 0..4. Both run 0..4 forward and sit on the sword layer that the enemies' triggers
		// check.
		runner.m_WeaponPathLeft = Trigger<WeaponPath>("PathLeft", runner.m_WeaponPathAnimation.transform, SwordLayer, new Vector3(-2f, 1.5f, 2f), new Vector3(4f, 3f, 4f));
		runner.m_WeaponPathRight = Trigger<WeaponPath>("PathRight", runner.m_WeaponPathAnimation.transform, SwordLayer, new Vector3(2f, 1.5f, 2f), new Vector3(4f, 3f, 4f));
		// SwordSweep is added to the player object itself and points back at the runner.
		player.AddComponent<SwordSweep>().m_Runner = runner;
		// Many names these SmallFire0..SmallFire5 under the player.
		runner.m_SmallFires = Many<ParticleSystem>("SmallFire", player.transform, 6);
		Transform spells = Node("Spells", player.transform).transform;
		// The spells' order is fixed. Index 0 is the shield, 1 healing, 2 fire mass, 3 freeze and
		// 4 the lightning horseman. The casts below and MenuUI's m_PlayerMagicShield reach them by
		// these indices.
		runner.m_SpellExecutionBases = new SpellExecutionBase[] { Add<PlayerMagicShield>("MagicShield", spells), Add<PlayerHealing>("Healing", spells),
			Add<PlayerFireMass>("FireMass", spells), Add<PlayerFreeze>("Freeze", spells), Add<PlayerBurningHorseman>("LightningHorseman", spells) };
		((PlayerMagicShield)runner.m_SpellExecutionBases[0]).m_MagicShieldFX = Add<MagicShieldFX>("MagicShieldFX", spells);
		// The front shield Animation is created once here and handed both to this event component
		// and to the shield FX, so both work on the same Animation.
		MagicShieldAnimationEvent shieldEvents = Add<MagicShieldAnimationEvent>("ShieldFront", spells);
		shieldEvents.m_FrontMainAnimation = shieldEvents.gameObject.AddComponent<Animation>();
		((PlayerMagicShield)runner.m_SpellExecutionBases[0]).m_MagicShieldFX.m_FrontMainAnimation = shieldEvents.m_FrontMainAnimation;
		((PlayerHealing)runner.m_SpellExecutionBases[1]).m_HealingFX = Add<HealingFX>("HealingFX", spells);
		((PlayerBurningHorseman)runner.m_SpellExecutionBases[4]).m_LHFX = Add<LightningHorsemanFX>("LightningFX", spells);
		// Every spell component starts disabled.
		foreach (SpellExecutionBase spell in runner.m_SpellExecutionBases) spell.enabled = false;
		// The ragdoll is assigned to the runner and kept in a local in one statement.
		RiderRagdoll riderRagdoll = runner.m_RiderRagdoll = Add<RiderRagdoll>("RiderRagdoll", player.transform);
		riderRagdoll.m_RiderRagdollGO = Node("Rider", riderRagdoll.transform);
		riderRagdoll.m_RiderRootNode = Node("RiderRoot", riderRagdoll.m_RiderRagdollGO.transform, typeof(Rigidbody)).transform;
		// Seven rider armour variants (Armor0..Armor6) and, below, five horse armour variants sit
		// under their bodies. All of them are hidden at the end of this block.
		riderRagdoll.m_RiderTypes = Enumerable.Range(0, 7).Select(i => Node("Armor" + i, riderRagdoll.m_RiderRagdollGO.transform)).ToArray();
		riderRagdoll.m_HorseRagdollGO = Node("Horse", riderRagdoll.transform);
		riderRagdoll.m_HorseRootNode = Node("HorseRoot", riderRagdoll.m_HorseRagdollGO.transform, typeof(Rigidbody)).transform;
		riderRagdoll.m_HorseArmorTypes = Enumerable.Range(0, 5).Select(i => Node("HorseArmor" + i, riderRagdoll.m_HorseRagdollGO.transform)).ToArray();
		riderRagdoll.m_SmallFires = Many<ParticleSystem>("RagdollFire", riderRagdoll.transform, 6);
		// This hides every armour variant, and the next two lines hide both ragdoll bodies, so the
		// player's ragdoll starts entirely inactive.
		foreach (GameObject part in riderRagdoll.m_RiderTypes.Concat(riderRagdoll.m_HorseArmorTypes)) part.SetActive(false);
		riderRagdoll.m_RiderRagdollGO.SetActive(false);
		riderRagdoll.m_HorseRagdollGO.SetActive(false);
		PlayerController controller = player.GetComponent<PlayerController>();
		// This runs after m_Knight is set, because Player() reads the Knight's Animation from the
		// runner.
		Player(controller, player.transform);
		// The player is wired here, before the managers that are wired later reference it.
		WireAll(player);

		// Managers.
		GameObject managers = Node("Managers", null);
		// One tile prefab is built for each TileTypes value, in the enum's value order. The same
		// array serves as the low-FPS set.
		TileManager tiles = Add<TileManager>("TileManager", managers.transform);
		tiles.m_TilePrefabs = tiles.m_TilePrefabsForLowFPS = Enum.GetValues(typeof(TileTypes)).Cast<TileTypes>().Select(TilePrefab).ToArray();
		tiles.m_ForestTileSet = new[] { TileTypes.Forest1, TileTypes.Forest2, TileTypes.Forest3, TileTypes.Forest4 };
		tiles.m_CliffTileSet = new[] { TileTypes.Cliff1, TileTypes.Cliff2, TileTypes.Cliff3, TileTypes.Cliff4 };
		tiles.m_VillageTileSet = new[] { TileTypes.Village1, TileTypes.Village2, TileTypes.Village3, TileTypes.Village4 };
		tiles.m_TutorialTileTypes = new[] { TileTypes.Cliff1, TileTypes.Cliff2, TileTypes.Cliff3 };
		// A run opens with StartTile, which holds the castle gate, followed by three cliff tiles.
		// The tutorial uses those three cliff tiles.
		tiles.m_InitialTileTypes = new[] { TileTypes.StartTile, TileTypes.Cliff1, TileTypes.Cliff2, TileTypes.Cliff3 };
		// The tile pool is sized at five, and two tiles are kept behind the player.
		tiles.m_TileCountInPool = 5;
		tiles.m_HowManyTilesMustBeBehind = 2;

		SpawnManager spawner = Add<SpawnManager>("SpawnManager", managers.transform);
		// SpawnManager gets two spawn-point objects, named with L and R.
		spawner.m_SpawnPointGameObjects = new[] { Add<SpawnPoint>("SpawnPointL", managers.transform).gameObject, Add<SpawnPoint>("SpawnPointR", managers.transform).gameObject };
		SpawnManager2 spawner2 = Add<SpawnManager2>("SpawnManager2", managers.transform);
		RunnerGameType runnerType = spawner2.gameObject.AddComponent<RunnerGameType>();
		WarriorGameType warriorType = spawner2.gameObject.AddComponent<WarriorGameType>();
		// Each interval is a two-element pair: 20..30 for the runner mode and 40..60 for the
		// warrior mode.
		runnerType.m_GameTypeDurationInterval = new[] { 20f, 30f };
		warriorType.m_GameTypeDurationInterval = new[] { 40f, 60f };
		// Both game-type components start disabled. SpawnManager2 holds them in the order runner,
		// warrior.
		runnerType.enabled = warriorType.enabled = false;
		spawner2.m_GameTypes = new GameTypeBase[] { runnerType, warriorType };

		AssetCreator assets = Add<AssetCreator>("AssetCreator", managers.transform);
		// This must run before anything reads the AssetCreator's prefabs. It also fills
		// SpawnManager2's enemy and powerup lists and the runner type's obstacle types.
		PoolPrefabs(assets, spawner2, runnerType);
		GameManager gameManager = Add<GameManager>("GameManager", managers.transform);
		gameManager.m_ItemSelection = RiderItems();
		gameManager.m_RiderNode = player.transform;
		AchievementManager achievements = Add<AchievementManager>("AchievementManager", managers.transform);
		Add<AdNetworkSetup>("AdNetworkSetup", managers.transform);
		Add<SwordTrailManager>("SwordTrailManager", managers.transform);
		PauseManager pauseManager = Add<PauseManager>("PauseManager", managers.transform);
		// The countdown is made a prefab and only its GUIText is passed to the PauseManager.
		pauseManager.m_CountDownPrefab = EngineHost.MakePrefab(Node("CountDown", null, typeof(GUIText))).GetComponent<GUIText>();

		// The HUD and the in-game menus (NGUI), each window a child of the UI root; the menus start closed.
		Transform ui = Node("UI Root", null).transform;
		MenuUI menu = Add<MenuUI>("MenuUI", ui);
		menu.m_Camera = mainCamera;
		menu.m_PauseManager = pauseManager;
		menu.m_GameManager = gameManager;
		menu.m_WarriorGameType = warriorType;
		menu.m_PlayerMagicShield = (PlayerMagicShield)runner.m_SpellExecutionBases[0];
		menu.m_ManaColor = new Color(0f, 0f, 1f, 1f);
		// Bar also creates the child progress bar and stores it on the HealthBar through
		// reflection.
		menu.m_HealthBar = Bar<HealthBar>("HealthBar", ui).gameObject;
		ManaBar manaBar = Bar<ManaBar>("ManaBar", ui);
		manaBar.m_MenuUI = menu;
		// Five colours, one for each of the five spells created above: blue, green, red, cyan and
		// yellow.
		manaBar.m_SpellColors = new[] { new Color(0f, 0f, 1f, 1f), new Color(0f, 1f, 0f, 1f), new Color(1f, 0f, 0f, 1f), new Color(0f, 1f, 1f, 1f), new Color(1f, 1f, 0f, 1f) };
		menu.m_ManaBar = manaBar.gameObject;
		menu.m_ComboIndicator = Bar<ComboIndicator>("ComboIndicator", ui).gameObject;
		menu.m_DistanceIndicator = Add<UILabel>("DistanceIndicator", ui).gameObject;
		menu.m_KillIndicator = Add<UILabel>("KillIndicator", ui).gameObject;
		// Each mission indicator is a label plus a MissionIndicator. The three differ only in the
		// kind they track: kills, run distance and kill rate.
		menu.m_MissionKillIndicator = Indicator("MissionKillIndicator", ui, MissionManager.MissionIndicatorType.Kill);
		menu.m_MissionDistanceIndicator = Indicator("MissionDistanceIndicator", ui, MissionManager.MissionIndicatorType.Run);
		menu.m_MissionKillRateIndicator = Indicator("MissionKillRateIndicator", ui, MissionManager.MissionIndicatorType.KillRate);
		// The arrow toggle carries a BoxCollider alongside its UIButton. Its onClick calls
		// MenuUI.ToggleArrow by name, so renaming that method breaks the button silently.
		menu.m_ToggleArrowButon = Node("ToggleArrow", ui, typeof(UIButton), typeof(BoxCollider)).GetComponent<UIButton>();
		menu.m_ArrowTypeSprite = Add<UISprite>("ArrowType", menu.m_ToggleArrowButon.transform);
		menu.m_ArrowTypeIndicator = menu.m_ToggleArrowButon.gameObject;
		menu.m_ToggleArrowButon.onClick.Add(new EventDelegate(menu, "ToggleArrow"));
		menu.m_ExplosionArrowCount = Node("ExplosionArrowCount", menu.m_ToggleArrowButon.transform);
		menu.m_LblExplosionArrowCount = Add<UILabel>("Count", menu.m_ExplosionArrowCount.transform);
		// One sprite is shared between MenuUI and the ManaBar.
		menu.m_ManaBarSprite = manaBar.m_ManabarSprite = Add<UISprite>("ManaSprite", manaBar.transform);
		GameFreeResurrectAd freeRes = Add<GameFreeResurrectAd>("FreeResurrectAd", ui);
		freeRes.m_MenuUI = menu;
		// The free-resurrect button node is handed both to the ad and to MenuUI in one assignment.
		// It is hidden below.
		freeRes.m_FreeResurrectButton = menu.m_FreeResAdButtonGO = Node("FreeResurrectButton", ui);
		GameBannerAd banner = Add<GameBannerAd>("BannerAd", ui);
		menu.m_FreeResAd = freeRes;
		// The ads' inspector settings: of what kind each is and in which states it is offered (always, when the state matches).
		freeRes.m_Type = AdType.Incentivized; freeRes.m_ShowingChange = 100f;
		// The incentivized ad is offered only while waiting for resurrection. The banner is
		// offered in the pause, game over and mission result states.
		freeRes.m_ActiveState = new[] { GlobalVariables.GameStates.WaitingResurrection };
		banner.m_Type = AdType.Banner; banner.m_ShowingChange = 100f;
		banner.m_ActiveState = new[] { GlobalVariables.GameStates.Pause, GlobalVariables.GameStates.GameOverMenu, GlobalVariables.GameStates.MissionResultMenu };
		// These four MenuUI fields are set by name. Each node is named after its field without the
		// m_ prefix, so m_PauseButton becomes the node PauseButton. Every name must match a public
		// field, or GetField returns null and SetValue throws.
		foreach (string hidden in new[] { "m_ResButtonGO", "m_ResSkipButton", "m_PauseButton", "m_PauseButtonTransparent" })
			typeof(MenuUI).GetField(hidden).SetValue(menu, Node(hidden.Substring(2), ui));
		// The in-app window, opened by Resurrect without a gem; its exit also brings back the resurrect buttons.
		InAppUI inApp = InAppWindow(ui);
		// InAppWindow must have returned a window with a child named ExitButton, or Find returns
		// null and this line throws.
		inApp.transform.Find("ExitButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(menu, "InAppUIClose"));
		menu.m_InAppUIGO = inApp.gameObject;
		// The run's buttons, tapped by name while MenuUI shows them: each one's onClick calls MenuUI's handler.
		foreach (KeyValuePair<GameObject, string> button in new Dictionary<GameObject, string> { { menu.m_ResButtonGO, "Resurrect" }, { menu.m_ResSkipButton, "ActivateGameOverMenu" },
			{ menu.m_PauseButton, "OpenPauseMenu" }, { menu.m_FreeResAdButtonGO, "WatchIncentivizedVideoForResurrect" } })
			button.Key.AddComponent<UIButton>().onClick.Add(new EventDelegate(menu, button.Value));
		// The resurrect, skip and free-resurrect buttons and the in-app window all start hidden.
		// The pause button stays visible.
		menu.m_FreeResAdButtonGO.SetActive(false);
		menu.m_ResButtonGO.SetActive(false);
		menu.m_ResSkipButton.SetActive(false);
		menu.m_InAppUIGO.SetActive(false);

		// The fade sprite starts opaque black, and the pause, game-over and mission-result menus
		// and CameraOrientation all share it.
		ScreenFade fade = Add<ScreenFade>("ScreenFade", ui);
		fade.m_Sprite = Add<UISprite>("Sprite", fade.transform);
		fade.m_Sprite.color = new Color(0f, 0f, 0f, 1f);
		NewRecord record = Add<NewRecord>("NewRecord", ui);
		// The new-record banners: each its label, pulsed by its tween, hidden until a run beats the best.
		record.m_NewDistanceRecordGO = Localized("InGameMenu_NewDistanceRecord", record.transform).gameObject;
		record.m_NewKillRecordGO = Localized("InGameMenu_NewKillRecord", record.transform).gameObject;
		record.m_NewDistanceTWS = record.m_NewDistanceRecordGO.AddComponent<TweenScale>();
		record.m_NewKillTWS = record.m_NewKillRecordGO.AddComponent<TweenScale>();
		record.m_NewDistanceRecordGO.SetActive(false);
		record.m_NewKillRecordGO.SetActive(false);
		CameraOrientation orientation = camera.GetComponent<CameraOrientation>();
		// The progress indicator object goes to the AssetCreator here and to the pause, game-over
		// and mission-result menus below.
		GameObject progress = Add<ProgressIndicator>("ProgressIndicator", ui).gameObject;
		assets.m_ProgressIndicator = progress;

		PauseMenu pause = Add<PauseMenu>("PauseMenu", ui);
		pause.m_ScreenFade = fade; pause.m_NewRecord = record; pause.m_CameraOrientation = orientation; pause.m_ProgressIndicator = progress;
		pause.m_SpawnManager2 = spawner2; pause.m_WarriorGameType = warriorType; pause.m_RunnerGameType = runnerType;
		pause.m_PauseButton = menu.m_PauseButton;
		// The same PauseMenu object is handed to both MenuUI and the PauseManager.
		menu.m_PauseMenu = pauseManager.m_PauseMenu = pause.gameObject;

		GameOverMenu gameOver = Add<GameOverMenu>("GameOverMenu", ui);
		gameOver.m_ScreenFade = fade; gameOver.m_GameManager = gameManager; gameOver.m_AchievementManager = achievements;
		gameOver.m_NewRecord = record; gameOver.m_CameraOrientation = orientation; gameOver.m_MainCamera = mainCamera;
		gameOver.m_PauseManager = pauseManager; gameOver.m_SpawnManager2 = spawner2; gameOver.m_WarriorGameType = warriorType;
		gameOver.m_RunnerGameType = runnerType; gameOver.m_ProgressIndicator = progress;
		// The achievement window sits under the game-over menu. Its completed-entry prefab is
		// wired separately, because it is a prefab and not part of the UI tree wired later.
		gameOver.m_AchWindow = Add<AchievementWindow>("Achievements", gameOver.transform);
		gameOver.m_AchWindow.m_ComplAchPrefab = EngineHost.MakePrefab(Node("CompletedAchievement", null, typeof(CompletedAchievement)));
		WireAll(gameOver.m_AchWindow.m_ComplAchPrefab);
		// The grid object is shared by the window and the game-over menu, and the window also
		// keeps the grid's UIGrid.
		gameOver.m_AchWindow.m_Grid = gameOver.m_AchievementGrid = Node("Grid", gameOver.m_AchWindow.transform, typeof(UIGrid));
		gameOver.m_AchWindow.m_GridScript = gameOver.m_AchWindow.m_Grid.GetComponent<UIGrid>();
		gameOver.m_AchievementScrollView = Add<UIScrollView>("ScrollView", gameOver.transform);
		menu.m_GameOverMenu = gameOver.gameObject;

		MissionResultMenu missionResult = Add<MissionResultMenu>("MissionResultMenu", ui);
		missionResult.m_ScreenFade = fade; missionResult.m_GameManager = gameManager; missionResult.m_NewRecord = record;
		missionResult.m_CameraOrientation = orientation; missionResult.m_MainCamera = mainCamera; missionResult.m_PauseManager = pauseManager;
		missionResult.m_SpawnManager2 = spawner2; missionResult.m_WarriorGameType = warriorType; missionResult.m_RunnerGameType = runnerType;
		menu.m_MissionResultMenu = missionResult.gameObject;
		// Both menus get a LevelUpPopup through a field they each declare under the same name,
		// m_LblLevelUpPopupContainer. Each popup starts hidden.
		foreach (Component levelUpOwner in new Component[] { gameOver, missionResult })
		{
			GameObject popup = Add<LevelUpPopup>("LevelUpPopup", levelUpOwner.transform).gameObject;
			levelUpOwner.GetType().GetField("m_LblLevelUpPopupContainer").SetValue(levelUpOwner, popup);
			popup.SetActive(false);
		}
		GameCoinDoublerAd doubler = Add<GameCoinDoublerAd>("CoinDoublerAd", ui);
		doubler.m_GameManager = gameManager; doubler.m_GameOverMenu = gameOver; doubler.m_MissionResultMenu = missionResult;
		// This reads the game-over popup, so it must come after the loop above has set it.
		doubler.m_LevelUpPopUpContainer = gameOver.m_LblLevelUpPopupContainer;
		// The coin doubler is offered only on the game-over and mission-result screens.
		doubler.m_Type = AdType.Incentivized; doubler.m_ShowingChange = 100f;
		doubler.m_ActiveState = new[] { GlobalVariables.GameStates.GameOverMenu, GlobalVariables.GameStates.MissionResultMenu };
		AlertWindow(ui).m_CoinDoublerAd = doubler;

		// The tutorial is built after the menus and is given the runner, whose tutorial-step
		// fields it fills.
		TutorialManager tutorial = Tutorial(ui, mainCamera, runner);
		orientation.m_Player = player.transform; orientation.m_MenuUI = menu; orientation.m_ScreenFade = fade;
		orientation.m_TutorialManager = tutorial; orientation.m_MainCamera = mainCamera;
		orientation.m_LblInfo = Add<UILabel>("LblInfo", ui);

		// Managers and UI are wired only after all of their fields are set above. The player and
		// prefabs were wired earlier.
		WireAll(managers);
		WireAll(ui.gameObject);
		// The menus and the tutorial UI are deactivated after wiring, so the scene starts with
		// only the HUD showing.
		pause.gameObject.SetActive(false);
		gameOver.gameObject.SetActive(false);
		missionResult.gameObject.SetActive(false);
		tutorial.m_TutorialUIGO.SetActive(false);
		// The state is set last: a run begins in StartAnimation once everything exists.
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.StartAnimation;
	}

	/// <summary>A placeholder clip of its own length, for clips whose events fall after the default length.</summary>
	static void Clip(string name, float length) { AnimationClip.s_Placeholders[name] = new AnimationClip(name, length); }

	/// <summary>A trigger box on a layer, holding one component.</summary>
	static T Trigger<T>(string name, Transform parent, int layer, Vector3 center, Vector3 size) where T : Component
	{
		// Node is given BoxCollider and T together. The box is made a trigger with the given
		// centre and size, on the given layer.
		GameObject go = Node(name, parent, typeof(BoxCollider), typeof(T));
		go.layer = layer;
		BoxCollider box = go.GetComponent<BoxCollider>();
		box.isTrigger = true; box.center = center; box.size = size;
		return go.GetComponent<T>();
	}

	/// <summary>
	/// This creates count children named name0..name(count-1), each holding one T, and returns them
	/// in that order.
	/// </summary>
	static T[] Many<T>(string name, Transform parent, int count) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent)).ToArray();
	}

	/// <summary>Blood is a burst: its particle systems do not loop, so that its emitter goes back to its pool once they die out.</summary>
	static ParticleSystem[] Bursts(string name, Transform parent, int count)
	{
		// The bursts are Many particle systems with looping turned off.
		ParticleSystem[] systems = Many<ParticleSystem>(name, parent, count);
		foreach (ParticleSystem system in systems) system.loop = false;
		return systems;
	}

	/// <summary>A HUD bar (or combo indicator) with its progress bar.</summary>
	static T Bar<T>(string name, Transform parent) where T : MonoBehaviour
	{
		T bar = Add<T>(name, parent);
		ProgressBar progress = Add<ProgressBar>("Progress", bar.transform);
		progress.m_ForegroundTransform = Add<UISprite>("Foreground", progress.transform).transform;
		// A bar keeps its progress bar in either m_PB or m_ProgressBar. If T has neither, field is
		// null and SetValue throws.
		FieldInfo field = typeof(T).GetField("m_PB") ?? typeof(T).GetField("m_ProgressBar");
		field.SetValue(bar, progress);
		return bar;
	}

	static GameObject Indicator(string name, Transform parent, MissionManager.MissionIndicatorType type)
	{
		GameObject go = Node(name, parent, typeof(UILabel), typeof(MissionIndicator));
		go.GetComponent<MissionIndicator>().m_Indicator = type;
		return go;
	}

	/// <summary>
	/// A road tile: a box of ground on the tile layer with its waypoints WP_00..WP_09 every 8 along the road. A junction tile
	/// (Forest4, Cliff4, Village4) forks after WP_04 into WP_05L..WP_09L and WP_05R..WP_09R, which bend 20 to either side;
	/// its junction points are the ends of the two branches. StartTile also holds the castle gate.
	/// </summary>
	static GameObject TilePrefab(TileTypes type)
	{
		// Only the fourth tile of each set forks. Every other type, including StartTile, has a
		// straight trunk of ten waypoints.
		bool fork = type == TileTypes.Forest4 || type == TileTypes.Cliff4 || type == TileTypes.Village4;
		GameObject go = Prefab(type.ToString(), typeof(MeshCollider), typeof(Tile));
		go.layer = TileLayer;
		// A fork's ground spans x = -27..27, which is the 20 branch shift plus 7. A straight tile
		// spans -7..7. Either way the box runs z = 0..80.
		float half = fork ? BranchShift + 7f : 7f;
		go.GetComponent<MeshCollider>().sharedMesh = new Mesh { name = type.ToString(), vertices = new[] { new Vector3(-half, -1f, 0f), new Vector3(half, 0f, TileLength) } };
		Tile tile = go.GetComponent<Tile>();
		tile.m_TileType = type;
		tile.m_NextTiles = new Tile[2];
		List<WayPoint> trunk = new List<WayPoint>(), left = new List<WayPoint>(), right = new List<WayPoint>();
		// For a fork, i = 0..4 form the trunk WP_00..WP_04, and i = 5..9 build both branches. For
		// a straight tile all ten go on the trunk.
		for (int i = 0; i < 10; i++)
		{
			if (!fork || i < 5) trunk.Add(WayPointNode("WP_" + i.ToString("00"), go.transform, 0f, i));
			else
			{
				// The branch offset grows linearly after the fork. At i = 5 the left point is at x
				// = -20·1/5 = -4, and at i = 9 it is at -20·5/5 = -20, which is the branch end.
				left.Add(WayPointNode("WP_" + i.ToString("00") + "L", go.transform, -BranchShift * (i - 4) / 5f, i));
				right.Add(WayPointNode("WP_" + i.ToString("00") + "R", go.transform, BranchShift * (i - 4) / 5f, i));
			}
		}
		// Link chains each run. In a fork, trunk[4] is left without a successor, and the block
		// below gives it both branches.
		Link(trunk); Link(left); Link(right);
		tile.m_FirstWayPoint = trunk[0];
		if (fork)
		{
			WayPoint at = trunk[4];
			// The fork point's next arrays hold the left branch first and the right second. Both
			// branches point back to it.
			at.m_NextWayPoints = new[] { left[0].transform, right[0].transform };
			at.m_NextWayPointScripts = new[] { left[0], right[0] };
			left[0].m_PreviousWayPoint = right[0].m_PreviousWayPoint = at.transform;
			left[0].m_PreviousWayPointScript = right[0].m_PreviousWayPointScript = at;
			// The tile's exits are the branch ends WP_09L and WP_09R, or WP_09 for a straight
			// tile. The junction-related waypoints are the same array.
			tile.m_LastWayPoints = new[] { left[4], right[4] };
		}
		else tile.m_LastWayPoints = new[] { trunk[9] };
		tile.m_ReleatedWayPointsWithJunctionPoints = tile.m_LastWayPoints;
		// Substring(5) keeps what follows "WP_09". That gives JunctionL and JunctionR on a fork,
		// and plain "Junction" on a straight tile, which has an empty suffix.
		tile.m_JunctionPoints = tile.m_LastWayPoints.Select(wp => Node("Junction" + wp.name.Substring(5), go.transform).transform).ToArray();
		// Each junction sits at the tile's far edge, z = 80. It is at x = 0 on a straight tile and
		// at -20 or +20 on a fork, matching the branch ends one step past WP_09 at z = 72.
		foreach (Transform junction in tile.m_JunctionPoints) junction.localPosition = new Vector3(!fork ? 0f : junction.name.EndsWith("L") ? -BranchShift : BranchShift, 0f, TileLength);
		// The true argument also collects waypoints on inactive children.
		tile.m_AllWayPoints = go.GetComponentsInChildren<WayPoint>(true);
		if (type == TileTypes.StartTile)
		{
			// Only StartTile gets the castle gate. Its Animation does not play on start and uses
			// the 3 s CastleDoor_Open placeholder registered by Game().
			DrawbridgeAnimationSetup gate = Add<DrawbridgeAnimationSetup>("CastleGate", go.transform);
			gate.m_DrawbridgeAnimationComponent = gate.gameObject.AddComponent<Animation>();
			gate.m_DrawbridgeAnimationComponent.playAutomatically = false;
			gate.m_DrawbridgeAnimationComponent.clip = AnimationClip.Placeholder("CastleDoor_Open");
		}
		WireAll(go);
		return go;
	}

	static WayPoint WayPointNode(string name, Transform tile, float x, int number)
	{
		WayPoint wp = Add<WayPoint>(name, tile);
		// A waypoint lies at z = number × 8, so WP_00..WP_09 run from 0 to 72, and the tile edge
		// at 80 is one step further.
		wp.transform.localPosition = new Vector3(x, 0f, number * WayPointStep);
		wp.m_SortingNumber = number;
		wp.m_RoadWith = 10f;
		wp.m_NextWayPoints = new Transform[0];
		// Every waypoint starts with no next transforms and two empty script slots. Link fills
		// slot 0, and a fork point replaces both arrays.
		wp.m_NextWayPointScripts = new WayPoint[2];
		return wp;
	}

	/// <summary>Links a run of waypoints one after another, each facing the next.</summary>
	static void Link(List<WayPoint> run)
	{
		// Each pair (i, i+1) is linked both ways. The last waypoint of a run gets no next entry
		// and no rotation here.
		for (int i = 0; i + 1 < run.Count; i++)
		{
			run[i].m_NextWayPoints = new[] { run[i + 1].transform };
			run[i].m_NextWayPointScripts[0] = run[i + 1];
			run[i + 1].m_PreviousWayPoint = run[i].transform;
			run[i + 1].m_PreviousWayPointScript = run[i];
			// The waypoint faces the next one. From WP_05L at (-4, 0, 40) to WP_06L at (-8, 0,
			// 48), the direction is (-4, 0, 8), so it turns left as the branch bends.
			run[i].transform.rotation = Quaternion.LookRotation(run[i + 1].transform.localPosition - run[i].transform.localPosition);
		}
	}

	/// <summary>The prefabs AssetCreator pools and SpawnManager2 counts, in EnemySubType and SpellTypes order.</summary>
	static void PoolPrefabs(AssetCreator assets, SpawnManager2 spawner2, RunnerGameType runnerType)
	{
		// One ragdoll prefab is shared by every enemy kind. Its bone names come from the same
		// Skeleton the enemies use.
		GameObject ragdoll = RagdollPrefab();
		// Foot units pass null as the horse trigger, and Enemy treats that as on foot. The three
		// mounted kinds pass a horse-trigger type.
		assets.m_InfantryPrefab = Enemy<Infantry>(EnemySubType.Infantry, ragdoll, typeof(InfantryMove), typeof(InfantryAttackPreparation), typeof(InfantryAttack), typeof(FleeBase), typeof(PlayerPassedBase), typeof(DeathBaseFootUnit), typeof(TriggerDetectionBase), null);
		assets.m_ArcherPrefab = Enemy<Archer>(EnemySubType.Archer, ragdoll, typeof(MoveBase), typeof(ArcherAttackPreparation), typeof(ArcherAttack), typeof(FleeBase), typeof(PlayerPassedBase), typeof(DeathBaseFootUnit), typeof(TriggerDetectionBase), null);
		assets.m_TrapperPrefab = Enemy<Trapper>(EnemySubType.Trapper, ragdoll, typeof(TrapperMove), typeof(TrapperAttackPreparation), typeof(TrapperAttack), typeof(FleeBase), typeof(PlayerPassedBase), typeof(DeathBaseFootUnit), typeof(TriggerDetectionBase), null);
		assets.m_HorsemanPrefab = Enemy<Horseman>(EnemySubType.Horseman, ragdoll, typeof(HorsemanMove), typeof(HorsemanAttackPreparation), typeof(HorsemanAttack), typeof(FleeBase), typeof(PlayerPassedBase), typeof(HorsemanDeath), typeof(HorsemanTriggerDetection), typeof(HMEnemyHorseTriggerDetection));
		assets.m_HorseArcherPrefab = Enemy<HorseArcher>(EnemySubType.HorseArcher, ragdoll, typeof(HorseArcherMove), typeof(HorseArcherAttackPreparation), typeof(HorseArcherAttack), typeof(HorseArcherFlee), typeof(PlayerPassedBase), typeof(HorseArcherDeath), typeof(HorseArcherTriggerDetection), typeof(HAEnemyHorseTriggerDetection));
		assets.m_MagePrefab = Enemy<Mage>(EnemySubType.Mage, ragdoll, typeof(MoveBase), typeof(MageAttackPreparation), typeof(MageAttack), typeof(FleeBase), typeof(PlayerPassedBase), typeof(DeathBaseFootUnit), typeof(TriggerDetectionBase), null);
		assets.m_HorseWarriorPrefab = Enemy<HorseWarrior>(EnemySubType.HorseWarrior, ragdoll, typeof(HorseWarriorMove), typeof(HorseWarriorAttackPreparation), typeof(HorseWarriorAttack), typeof(HorseWarriorFlee), typeof(HorseWarriorPlayerPassed), typeof(HorseWarriorDeath), typeof(HorseWarriorTriggerDetection), typeof(HWEnemyHorseTriggerDetection));
		// SpawnManager2's list follows the same enemy order as the prefabs above.
		spawner2.m_AllEnemyPrefabs = new[] { assets.m_InfantryPrefab, assets.m_ArcherPrefab, assets.m_TrapperPrefab, assets.m_HorsemanPrefab, assets.m_HorseArcherPrefab, assets.m_MagePrefab, assets.m_HorseWarriorPrefab };

		// The fireball's settings are set in place. It also gets a MeshRenderer.
		assets.m_FireballPrefab = Pooled<FireBall>("FireBall", f => { f.m_ShootingDistanceMax = 3600f; f.m_ShootingDistanceMin = 400f; f.m_FlightTimeMax = 2f; f.m_FlightTimeMin = 1f;
			f.m_AimAngleMax = 40f; f.m_AimAngleMin = 20f; f.m_RotationSpeedFactor = 1f; f.m_PlayerSpeedCorrectionFactor = 1f; f.m_FireSpeedFactor = 1f; f.m_AvoidDistance = 0.3f; f.m_DamageAmount = 20;
			f.gameObject.AddComponent<MeshRenderer>(); });
		assets.m_TrapPrefab = Pooled<Trap>("Trap", t => { t.m_AvoidDistance = 0.3f; t.m_ReachDistance = 4f; t.m_DamageAmount = 15; t.m_ActivateAnimation = "TrapActivate";
			// The trap's Animation does not play on start. Its clip is the placeholder named by
			// m_ActivateAnimation, which was set just before.
			Animation trap = t.gameObject.AddComponent<Animation>(); trap.playAutomatically = false; trap.clip = AnimationClip.Placeholder(t.m_ActivateAnimation); });
		assets.m_BloodEmitterPrefab = Pooled<BloodEmitter>("BloodEmitter", b => b.m_ParticleSystems = Bursts("Blood", b.transform, 2));
		assets.m_HeadBloodEmitterPrefab = Pooled<HeadBloodEmitter>("HeadBloodEmitter", b => b.m_ParticleSystem = Bursts("Blood", b.transform, 1)[0]);
		assets.m_BloodDecalSphere1Prefab = Pooled<BloodDecalSphere>("BloodDecalSphere1", s => { s.m_DecalSphereType = 1; s.m_SphereSpeed = 5f; s.m_DecalHeightFromGround = 0.05f; });
		assets.m_BloodDecalSphere2Prefab = Pooled<BloodDecalSphere>("BloodDecalSphere2", s => { s.m_DecalSphereType = 2; s.m_SphereSpeed = 5f; s.m_DecalHeightFromGround = 0.05f; });
		assets.m_BloodDecal1Prefab = Pooled<BloodDecal>("BloodDecal1", d => { d.m_DecalType = 1; d.m_LifeTime = 5f; });
		assets.m_BloodDecal2Prefab = Pooled<BloodDecal>("BloodDecal2", d => { d.m_DecalType = 2; d.m_LifeTime = 5f; });
		assets.m_SpearPrefab = Pooled<FixedTimeArrow>("Spear", s => { s.m_ShootingDistanceMax = 3600f; s.m_ShootingDistanceMin = 100f; s.m_FlightTimeMax = 1.5f; s.m_FlightTimeMin = 0.7f;
			s.m_AimAngleMax = 30f; s.m_AimAngleMin = 10f; s.m_RotationSpeedFactor = 1f; s.m_PlayerLayerMask = 1 << PlayerLayer; s.m_DamageAmount = 10; });
		// Every spell type except None becomes a rune prefab named Rune plus the value. The
		// powerups array follows the enum's order with None removed, and the five assignments
		// below depend on that order.
		GlobalVariables.SpellTypes[] runes = (GlobalVariables.SpellTypes[])Enum.GetValues(typeof(GlobalVariables.SpellTypes));
		GameObject[] powerups = runes.Where(s => s != GlobalVariables.SpellTypes.None).Select(s => Pooled<SpellBase>("Rune" + s, rune =>
		{
			rune.m_SpellType = s;
			// The symbol is the part that can be hit. It is a trigger sphere on layer 13 at 1.5
			// up, a layer included in TargetMask, and it points back to its rune.
			Symbol symbol = Node("Symbol", rune.transform, typeof(SphereCollider), typeof(MeshRenderer), typeof(Symbol), typeof(ArrowTriggeredResize)).GetComponent<Symbol>();
			symbol.gameObject.layer = RuneLayer;
			symbol.transform.localPosition = new Vector3(0f, 1.5f, 0f);
			symbol.m_ParentSpellBase = rune;
			symbol.GetComponent<SphereCollider>().isTrigger = true;
			symbol.GetComponent<ArrowTriggeredResize>().sc = symbol.GetComponent<SphereCollider>();
			rune.m_SymbolTransform = symbol.transform;
			rune.m_SymbolMeshRenderer = symbol.GetComponent<MeshRenderer>();
			rune.m_SymbolCollider = symbol.GetComponent<SphereCollider>();
		})).ToArray();
		assets.m_ShieldPowerup = powerups[0]; assets.m_HealPowerup = powerups[1]; assets.m_FirePowerup = powerups[2];
		assets.m_FreezePowerup = powerups[3]; assets.m_LightningPowerup = powerups[4];
		spawner2.m_AllPowerupPrefabs = powerups;

		assets.m_FireTwisterPrefab = Pooled<Fire>("Fire", f => { f.m_Radius = 6f; f.m_Duration = 6f; f.m_BaseParticleSize = 1f; f.m_BallRotationValue = 10f; });
		assets.m_FreezePrefab = Pooled<FreezeStorm>("FreezeStorm", f => { f.m_Duration = 6f; });
		assets.m_RiderBloodEmitterPrefab = Pooled<BloodEmitter>("RiderBloodEmitter", b => { b.m_IsRiderBloodEmitter = true; b.m_ParticleSystems = Bursts("Blood", b.transform, 2); });
		assets.m_ArrowTrailPrefab = Pooled<WeaponTrail>("ArrowTrail", t => { t.m_Trails = new[] { t.gameObject.AddComponent<TrailRenderer>() }; t.m_DefaultLifeTimes = new[] { 0.3f };
			t.m_WeaponType = GlobalVariables.WeaponTypes.Bow; t.m_TimeFactor = 1f; });
		assets.m_SwordTrailPrefab = Pooled<WeaponTrail>("SwordTrail", t => { t.m_Trails = new[] { t.gameObject.AddComponent<TrailRenderer>() }; t.m_DefaultLifeTimes = new[] { 0.3f }; t.m_TimeFactor = 1f; });
		// The explosion is pooled before the arrow, because the arrow's setup reads
		// assets.m_ExplosionPrefab and would otherwise store null.
		assets.m_ExplosionPrefab = Pooled<Explosion>("Explosion", null);
		assets.m_ArrowPrefab = Pooled<Arrow>("Arrow", a => { a.m_EnemyLayer = EnemyLayer; a.m_EnemyHorseLayer = HorseLayer; a.m_EnemyLayerMask = TargetMask;
			a.m_ShootingDistanceMax = 3600f; a.m_ShootingDistanceMin = 100f; a.m_FlightTimeMax = 0.8f; a.m_FlightTimeMin = 0.3f; a.m_FlightTime = 0.5f;
			a.m_AimAngleMax = 20f; a.m_AimAngleMin = 5f; a.m_RotationSpeedFactor = 1f; a.m_ExplosionPrefab = assets.m_ExplosionPrefab; });

		// Obstacles: six single shapes placed at one of their positions across the road, and three that carry two or three singles.
		float[][] positions = { new[] { -0.25f, 0.25f }, new[] { -0.25f, 0.25f }, new[] { -0.3f, 0f, 0.3f }, new[] { -0.3f, 0f, 0.3f }, new[] { -0.3f, 0.3f }, new[] { -0.3f, 0f, 0.3f } };
		GameObject[] obstacles = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			ObstacleTypes type = (ObstacleTypes)i;
			// Pooled runs this setup at once, inside the current iteration. That is why the lambda
			// reads the current i, and why obstacles[0..5] already exist when the combined types
			// (i ≥ 6) take them.
			obstacles[i] = Pooled<Obstacle>("Obstacle" + type, o =>
			{
				o.m_ObsType = type;
				o.m_ObstaclePositions = i < 6 ? positions[i] : new[] { 0f };
				if (i < 6)
				{
					BoxCollider box = o.gameObject.AddComponent<BoxCollider>();
					box.isTrigger = true;
					// Sizes: i 0–1 are 6 wide and 1.5 high, i 2–3 are 3 wide and 1.5 high, i 4–5
					// are 2 wide and 3 high. Each box's centre is set to half its height, so it
					// stands on the ground.
					box.size = i < 4 ? new Vector3(i < 2 ? 6f : 3f, 1.5f, 1f) : new Vector3(2f, 3f, 1f);
					box.center = new Vector3(0f, box.size.y / 2f, 0f);
					o.gameObject.AddComponent<Rigidbody>().isKinematic = true;
				}
				// Only these two obstacle types get two fire particle systems.
				if (type == ObstacleTypes.VerticalLong || type == ObstacleTypes.VerticleShort) o.m_ParticleSystems = Many<ParticleSystem>("Fire", o.transform, 2);
				if (i >= 6)
				{
					o.m_HasChild = true;
					// Type 8 gets three child nodes and types 6–7 get two. They sit 6 apart along
					// the road, at z = 0, 6 and 12.
					o.m_ChildObstacleNodes = Enumerable.Range(0, i == 8 ? 3 : 2).Select(n => Node("Node" + n, o.transform).transform).ToArray();
					for (int n = 0; n < o.m_ChildObstacleNodes.Length; n++) o.m_ChildObstacleNodes[n].localPosition = new Vector3(0f, 0f, n * 6f);
					Obstacle[] singles = obstacles.Take(6).Select(s => s.GetComponent<Obstacle>()).ToArray();
					// Every node of a combined obstacle draws from the same six single obstacles.
					o.m_FirstNodeObstaclesSet = o.m_SecondNodeObstaclesSet = o.m_ThirtNodeObstaclesSet = singles;
				}
			});
		}
		assets.m_ObstacleHorizontalLong1Prefab = obstacles[0]; assets.m_ObstacleHorizontalLong2Prefab = obstacles[1];
		assets.m_ObstacleHorizontalShort1Prefab = obstacles[2]; assets.m_ObstacleHorizontalShort2Prefab = obstacles[3];
		assets.m_ObstacleVerticalLongPrefab = obstacles[4]; assets.m_ObstacleVerticalShortPrefab = obstacles[5];
		assets.m_ObstacleLongShortPrefab = obstacles[6]; assets.m_ObstacleShortLongPrefab = obstacles[7]; assets.m_ObstacleShortShortShortPrefab = obstacles[8];
		// The runner mode may use every obstacle type.
		runnerType.m_ObstacleTypes = (ObstacleTypes[])Enum.GetValues(typeof(ObstacleTypes));
	}

	/// <summary>A prefab with one pooled component, its ground mask set, set up by the caller and wired.</summary>
	static GameObject Pooled<T>(string name, Action<T> setup) where T : MonoBehaviour
	{
		GameObject go = Prefab(name, typeof(T));
		T component = go.GetComponent<T>();
		// A pooled type that declares a public m_TileLayerMask gets layer 8 (mask 256) before its
		// setup runs. Types without the field are left as they are.
		FieldInfo mask = typeof(T).GetField("m_TileLayerMask");
		if (mask != null) mask.SetValue(component, (LayerMask)TileMask);
		// A null setup, as the explosion passes, leaves the component with only the mask applied.
		if (setup != null) setup(component);
		WireAll(go);
		return go;
	}

	/// <summary>The bones every body shares, so that a ragdoll's nodes match its enemy's one for one: root, spine, neck, head, the neck's breakable part, arms and two blood nodes.</summary>
	static Transform Skeleton(Transform parent, List<Transform> joints, List<Transform> blood)
	{
		// Root, then Spine 1 up, then Neck 0.6 up. Head is created before NeckPart, so Head is the
		// neck's child 0, which Enemy relies on.
		Transform root = Node("Root", parent).transform;
		Transform spine = Node("Spine", root).transform;
		spine.localPosition = new Vector3(0f, 1f, 0f);
		Transform neck = Node("Neck", spine).transform;
		neck.localPosition = new Vector3(0f, 0.6f, 0f);
		Node("Head", neck);
		Node("NeckPart", neck);
		Transform leftArm = Node("LeftArm", spine).transform, rightArm = Node("RightArm", spine).transform;
		leftArm.localPosition = new Vector3(-0.3f, 0.5f, 0f); rightArm.localPosition = new Vector3(0.3f, 0.5f, 0f);
		// The joints are filled in a fixed order: 0 neck, 1 left arm, 2 right arm, 3 spine. The
		// ragdoll and Enemy pick the neck and spine by these indices.
		joints.AddRange(new[] { neck, leftArm, rightArm, spine });
		// Two blood nodes sit on the spine, 0.2 forward, at y = 0 and y = 0.3.
		for (int i = 0; i < 2; i++) { Transform b = Node("Blood" + i, spine).transform; b.localPosition = new Vector3(0f, 0.3f * i, 0.2f); blood.Add(b); }
		return root;
	}

	static GameObject RagdollPrefab()
	{
		GameObject go = Prefab("Ragdoll", typeof(Ragdoll));
		Ragdoll ragdoll = go.GetComponent<Ragdoll>();
		List<Transform> joints = new List<Transform>(), blood = new List<Transform>();
		ragdoll.m_RootNode = Skeleton(go.transform, joints, blood);
		ragdoll.m_RootNode.gameObject.AddComponent<Rigidbody>();
		// Each joint and the root get a Rigidbody. Only the joints get a CharacterJoint, so the
		// joints array lines up one for one with the joint transforms.
		foreach (Transform joint in joints) { joint.gameObject.AddComponent<Rigidbody>(); joint.gameObject.AddComponent<CharacterJoint>(); }
		ragdoll.m_JointTransforms = joints.ToArray();
		ragdoll.m_Joints = joints.Select(j => j.GetComponent<CharacterJoint>()).ToArray();
		ragdoll.m_BloodEmitterNodes = blood.ToArray();
		// Index 3 is the spine, so force is applied to the spine.
		ragdoll.m_ForcePoint = joints[3];
		Node("Mesh", go.transform, typeof(SkinnedMeshRenderer));
		WireAll(go);
		return go;
	}

	/// <summary>
	/// An enemy: its EnemyBase kind, the StateManager and one component for each state, and its body. A foot unit's body is
	/// one animated model with the hit trigger beside it; a mounted unit's first Animation is the horse and the second the
	/// man, whose hit trigger sits three levels down (Horse/Body/HitTrigger) and the horse's one level down.
	/// </summary>
	static GameObject Enemy<T>(EnemySubType sub, GameObject ragdoll, Type move, Type preparation, Type attack, Type flee, Type passed, Type death, Type trigger, Type horseTrigger) where T : EnemyBase
	{
		// Mounted means a horse-trigger type was passed. This one flag picks the body layout,
		// distances and speeds below.
		bool mounted = horseTrigger != null;
		GameObject go = Prefab(sub.ToString(), typeof(T), typeof(StateManager), move, preparation, attack, flee, passed, death, typeof(DamageTakenBase), typeof(FreezeBase), typeof(CollisionAvoidance));
		T enemy = go.GetComponent<T>();
		enemy.m_EnemySubType = sub;
		enemy.m_EnemyType = mounted ? EnemyType.MountedUnit : EnemyType.FootUnit;
		enemy.m_TileLayerMask = TileMask;
		enemy.m_PoolingTime = 2f;
		// The distances are squared. A mounted unit prepares at 30 and attacks at 15, a foot unit
		// at 20 and 10, and either flees at 5.
		enemy.m_AttackPreparationDistance = mounted ? 900f : 400f;
		enemy.m_AttackStartDistance = mounted ? 225f : 100f;
		enemy.m_FleeStartDistance = 25f;
		enemy.m_DefaultMovingDirection = false;
		Transform body, hitParent;
		if (mounted)
		{
			body = Node("Horse", go.transform, typeof(Animation)).transform;
			hitParent = Node("Body", body).transform;
			Rigidbody saddle = Node("Saddle", body, typeof(Rigidbody)).GetComponent<Rigidbody>();
			saddle.isKinematic = true;
			// The saddle is a kinematic Rigidbody on the horse. It is stored through a field every
			// mounted T must declare as m_SaddleRigidBody, or GetField returns null and this
			// throws.
			typeof(T).GetField("m_SaddleRigidBody").SetValue(enemy, saddle);
			enemy.m_HorseBloodEmitterNodes = Enumerable.Range(0, 2).Select(i => Node("HorseBlood" + i, body).transform).ToArray();
			Transform rider = Node("Rider", body, typeof(Animation)).transform;
			rider.localPosition = new Vector3(0f, 1.5f, 0f);
			// The horse's hit box is a trigger on layer 11 directly under the enemy, 1.2 × 2 × 3
			// and centred 1 up. The horse-trigger component added to it must derive from
			// TriggerDetectionBase, or the cast throws.
			TriggerDetectionBase horseHit = (TriggerDetectionBase)Trigger<BoxCollider>("HorseTrigger", go.transform, HorseLayer, new Vector3(0f, 1f, 0f), new Vector3(1.2f, 2f, 3f)).gameObject.AddComponent(horseTrigger);
			horseHit.m_PlayerSwordLayer = SwordLayer;
			horseHit.m_AttackBase = (AttackBase)go.GetComponent(attack);
			// The horse's Animation drives the unit's m_Animation, while the rider's Animation is
			// kept separately as m_MountedManAnimation.
			body.gameObject.AddComponent<MountedUnitMoveAnimationEvent>().m_MountedUnitAnimationComponent = body.GetComponent<Animation>();
			enemy.m_Animation = body.GetComponent<Animation>();
			enemy.m_MountedManAnimation = rider.GetComponent<Animation>();
			// From here on, body means the rider. The skeleton, the death renderers and the spears
			// all attach to the man, not the horse.
			body = rider;
		}
		else
		{
			// A foot unit's model is the enemy object itself: its Animation is the one InfantryAttack reaches as enemy.animation.
			body = go.transform;
			go.AddComponent<Animation>();
			go.AddComponent<FootUnitMoveAnimationEvents>().m_FootUnitAnimationComponent = go.GetComponent<Animation>();
			hitParent = go.transform;
			enemy.m_Animation = go.GetComponent<Animation>();
		}
		List<Transform> joints = new List<Transform>(), blood = new List<Transform>();
		enemy.m_RootNode = Skeleton(body, joints, blood);
		enemy.m_Spine = joints[3];
		enemy.m_RibCage = joints[3];
		// Neck child 0 is the Head, so the enemy sees from its head.
		enemy.m_MyEyes = joints[0].GetChild(0);
		enemy.m_BloodEmitterNodes = blood.ToArray();
		// The head's trigger lies where the neck's does, so a sword's path that strikes the neck reaches the head.
		joints[0].GetChild(0).gameObject.AddComponent<RagdollHeadControl>();
		// The head and the neck part each get a 0.4 trigger box. Only the neck part becomes a
		// Breakable of type Neck tied to this enemy.
		BoxCollider headBox = joints[0].GetChild(0).gameObject.AddComponent<BoxCollider>();
		headBox.isTrigger = true;
		headBox.size = new Vector3(0.4f, 0.4f, 0.4f);
		Breakable neck = joints[0].Find("NeckPart").gameObject.AddComponent<Breakable>();
		BoxCollider neckBox = neck.gameObject.AddComponent<BoxCollider>();
		neckBox.isTrigger = true;
		neckBox.size = new Vector3(0.4f, 0.4f, 0.4f);
		neck.m_EnemyBase = enemy;
		neck.m_BreakableType = BreakableTypes.Neck;
		// A mounted unit's hit sphere sits under Horse/Body at 2.5 up. A foot unit's sits directly
		// under the enemy at 1 up. Both are on layer 10 with an ArrowTriggeredResize on the
		// sphere.
		GameObject hit = Node("HitTrigger", mounted ? hitParent : go.transform, trigger, typeof(SphereCollider), typeof(ArrowTriggeredResize));
		hit.layer = EnemyLayer;
		hit.transform.localPosition = new Vector3(0f, mounted ? 2.5f : 1f, 0f);
		SphereCollider sphere = hit.GetComponent<SphereCollider>();
		sphere.isTrigger = true;
		hit.GetComponent<ArrowTriggeredResize>().sc = sphere;
		enemy.m_ArrowTrigger = sphere;
		TriggerDetectionBase detection = (TriggerDetectionBase)hit.GetComponent(trigger);
		detection.m_PlayerSwordLayer = SwordLayer;
		detection.m_AttackBase = (AttackBase)go.GetComponent(attack);
		// Sword hits bleed from the first spine blood node.
		detection.m_BloodEmitterNode = blood[0];

		DeathBase dying = (DeathBase)go.GetComponent(death);
		dying.m_RagdollPrefab = ragdoll;
		dying.m_EnemyTransform = body;
		// The death component hides or uses the body's own mesh, which is the rider's for a
		// mounted unit, and spawns the shared ragdoll prefab.
		dying.m_EnemyRenderers = new Renderer[] { Add<SkinnedMeshRenderer>("Mesh", body) };
		dying.m_FrostDeathPS = Many<ParticleSystem>("FrostDeath", go.transform, 1);
		dying.m_Fires = Many<ParticleSystem>("DeathFire", go.transform, 2);
		enemy.m_LightningParticleSytems = Many<ParticleSystem>("Lightning", go.transform, 1);

		MoveBase mover = (MoveBase)go.GetComponent(move);
		// The base speed is 2 mounted and 1 on foot. Slow, default and fast are 0.5×, 1× and 2×,
		// so a mounted unit moves at 1, 2 and 4, and its flee speed below is 3.
		float speed = mounted ? 2f : 1f;
		mover.m_SlowMoveSpeed = speed * 0.5f; mover.m_DefaultMoveSpeed = speed; mover.m_FastMoveSpeed = speed * 2f;
		mover.m_SlowRotateSpeed = 1f; mover.m_DefaultRotateSpeed = 2f; mover.m_FastRotateSpeed = 4f;
		mover.m_WalkAnimation = "Walk"; mover.m_RunAnimation = "Run"; mover.m_IdleAnimation = "Idle";
		if (mover is HorsemanMove horseMove)
		{
			horseMove.m_JumpDistanceThreshold = 25f; horseMove.m_JumpSpeed = 1f; horseMove.m_GravitaionValue = 9.8f; horseMove.m_JumpingEndTreshold = 0.1f;
			horseMove.m_JumpAnimation = "Jump";
		}
		// Horse archers and horse warriors wait until the player is within 40, since 1600 is 40
		// squared.
		if (mover is HorseArcherMove archerMove) archerMove.m_MoveStartDistance = 1600f;
		if (mover is HorseWarriorMove warriorMove) warriorMove.m_MoveStartDistance = 1600f;
		FleeBase fleeing = (FleeBase)go.GetComponent(flee);
		fleeing.m_FleeMoveSpeed = speed * 1.5f; fleeing.m_FleeRotateSpeed = 4f; fleeing.m_FleeAnimation = "Run";
		DamageTakenBase damage = go.GetComponent<DamageTakenBase>();
		damage.m_EnemyDeathFrontAnimation = "DamageFront"; damage.m_AnimationPlayTime = 0.5f; damage.m_AnimationFadeTime = 0.1f;
		go.GetComponent<CollisionAvoidance>().m_CollisionAvoidanceDistance = 9f;
		go.GetComponent<CollisionAvoidance>().m_AvoidPositionPercentage = 0.3f;
		go.GetComponent<CollisionAvoidance>().m_VectorMagnitudeFactorMin = 0.5f;
		go.GetComponent<CollisionAvoidance>().m_VectorMagnitudeFactorMax = 1f;
		// Attack runs after the generic settings, so its per-kind values, such as the trapper's
		// start distance, replace the ones set above.
		Attack(go, body, enemy);
		// Every clip-name field the kind leaves empty names a placeholder clip after itself.
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			foreach (FieldInfo field in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.FieldType == typeof(string) && field.Name.Contains("Ani") && field.GetValue(mb) == null) field.SetValue(mb, field.Name.Substring(2));
		// The enemy's looping sound, which the pool's reset looks for (ObjectPool.AddTheEnemyToPool), held in a pause, a wait for resurrection and a game over.
		GameObject loop = Node("LoopSound", go.transform, typeof(AudioSource), typeof(SoundManager));
		// The loop sound repeats, and its SoundManager is restricted in the pause,
		// resurrection-wait and game-over states.
		loop.GetComponent<AudioSource>().loop = true;
		loop.GetComponent<SoundManager>().m_RestrictedStates = new[] { GlobalVariables.GameStates.Pause, GlobalVariables.GameStates.WaitingResurrection, GlobalVariables.GameStates.GameOverMenu };
		WireAll(go);
		return go;
	}

	/// <summary>The kind's own preparation and attack settings (distances are squared, as the code compares them).</summary>
	static void Attack(GameObject go, Transform body, EnemyBase enemy)
	{
		// Each component is matched by its runtime type, and at most one case applies to each
		// component. The enemy component itself is matched too, as in the HorseWarrior case.
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			switch (mb)
			{
				case InfantryAttackPreparation p: p.m_PlayerPosControlTime = 0.3f; p.m_EstimateCorrectionValue = 1f; p.m_SideWalkAnimation = "SideWalk"; p.m_PursuitSpeedFactor = 1f; break;
				case ArcherAttackPreparation p: p.m_RoadSlopeThreshold = 0.5f; p.m_IdleAnimation = "Idle"; break;
				case MageAttackPreparation p: p.m_RoadSlopeThreshold = 0.5f; p.m_IdleAnimation = "Idle"; break;
				case TrapperAttackPreparation p: p.m_RunAnimation = "Run"; p.m_IdleAnimation = "Idle"; p.m_SideWalkAnimation = "SideWalk"; p.m_PursuitSpeedFactor = 1f; p.m_TrapCount = 2;
					p.m_TrapHalfLengthPositionPercentage = 0.2f;
					// The trap is laid a waypoint (8) before the Trapper and arms 0.9 s later: laid 25 away, it lies ahead of the rider when it arms.
					enemy.m_AttackStartDistance = 625f; break;
				case HorsemanAttackPreparation p: p.m_ChargeAnimation = "Charge"; break;
				case HorseArcherAttackPreparation p: p.m_IdleAnimation = "Idle"; p.m_AttackAngleThreshold = 60f; p.m_BodyRotationFactor = 1f; break;
				case HorseWarriorAttackPreparation p: p.m_MaxSpeedDifferenceValue = 1f; p.m_MinSpeedDifferenceValue = 0.2f; p.m_PursuitDistance = 100f;
					p.m_LeftRidingAnimation = "RideLeft"; p.m_RightRidingAnimation = "RideRight"; p.m_AttackAngleThreshold = 60f; p.m_AttackDistanceThreshold = 16f; break;
				case InfantryAttack a: a.m_AttackAnimation = "Attack"; a.m_AttackAnimationStartAngleThreshold = 60f; a.m_IdleAnimation = "Idle"; a.m_AttackAngleThreshold = 45f;
					a.m_ApplyDamageDistance = 16f; a.m_DamageAmount = 10; a.m_RotateStepFactor = 1f; a.m_ImpactSpeed = 1f; break;
				case ArcherAttack a: a.m_AAP = go.GetComponent<ArcherAttackPreparation>(); a.m_AttackAnimation = "Attack";
					// The archer's spear node is created on the body and stored both on the attack
					// and on the Archer.
					a.m_Spear = ((Archer)enemy).m_SpearGO = Node("Spear", body).gameObject; break;
				case TrapperAttack a: a.m_ActiveAnimation = "Attack"; break;
				case HorsemanAttack a: a.m_AttackAngleThreshold = 45f; a.m_ApplyDamageDistance = 16f; a.m_DamageAmount = 15; a.m_ImpactSpeed = 1.5f; break;
				case HorseArcherAttack a: a.m_AttackAnimation = "HorseArcherAttack"; a.m_BodyRotationFactor = 1f; a.m_Spear = Node("Spear", body).gameObject;
					HorseArcherAnimationEvents events = body.gameObject.AddComponent<HorseArcherAnimationEvents>();
					events.m_HorseArcherAnimationComp = body.GetComponent<Animation>(); events.m_HAA = a;
					((HorseArcherMove)go.GetComponent<MoveBase>()).m_Spear = a.m_Spear; break;
				case MageAttack a: a.m_AttackAnimation = "Attack"; break;
				case HorseWarriorAttack a: a.m_DamageAmount = 20; a.m_LeftAttackAnimation = "AttackLeft"; a.m_RightAttackAnimation = "AttackRight"; break;
				// A horse warrior takes two hits and lives 60 s.
				case HorseWarrior w: w.m_DamageTakenLimit = 2; w.m_LifeTime = 60f; break;
				case HorseArcherFlee f: f.m_MountedManFleeAniation = "Flee"; f.m_BodyRotationFactor = 1f; break;
				case HorseWarriorFlee f: f.m_MountedManRidingAnimation = "Ride"; f.m_MaxSpeedDifferenceValue = 1f; f.m_MinSpeedDifferenceValue = 0.2f; break;
				case DeathBaseFootUnit d: d.m_EnemyDeathAnimationFront = "DeathFront"; d.m_EnemyDeathAnimationBack = "DeathBack"; break;
				case HorseArcherDeath d: d.m_HorseDeathAnimation = "HorseDeath"; d.m_EnemyUnhorseAnimation = "Unhorse"; d.m_EnemyDeathFrontAnimation = "DeathFront"; break;
			}
		}
	}

	/// <summary>The tutorial: its steps, each on its own window, in the four orders TutorialManager picks from.</summary>
	static TutorialManager Tutorial(Transform ui, Camera camera, Runner runner)
	{
		TutorialManager tutorial = Add<TutorialManager>("TutorialManager", ui);
		tutorial.m_TutorialUIGO = Node("TutorialUI", ui);
		Transform steps = tutorial.m_TutorialUIGO.transform;
		tutorial.m_MoveStep = Add<TutorialMoveStep>("MoveUI", steps);
		tutorial.m_JumpStep = Add<TutorialJumpStep>("JumpUI", steps);
		tutorial.m_LeftAttackStep = Add<TutorialLeftAttackStep>("LeftAttackUI", steps);
		tutorial.m_RightAttackStep = Add<TutorialRightAttackStep>("RightAttackUI", steps);
		tutorial.m_AlternateLeftAttack = Add<TutorialAlternateAttackLeft>("AlternateAttackLeftUI", steps);
		tutorial.m_AlternateRightAttack = Add<TutorialAlternateAttackRight>("AlternateAttackRightUI", steps);
		tutorial.m_ChangeWeaponStep = Add<TutorialChangeWeapon>("ChangeWeaponUI", steps);
		tutorial.m_ThrowArrowStep = Add<TutorialThrowArrowStep>("ThrowArrowUI", steps);
		tutorial.m_UseSpellStep = Add<TutorialUseSpellStep>("UseSpellUI", steps);
		tutorial.m_ThrowArrowStep.m_MainCamera = tutorial.m_UseSpellStep.m_MainCamera = camera;
		tutorial.m_MoveUI = tutorial.m_MoveStep.gameObject; tutorial.m_JumpUI = tutorial.m_JumpStep.gameObject;
		tutorial.m_LeftAttackUI = tutorial.m_LeftAttackStep.gameObject; tutorial.m_RightAttackUI = tutorial.m_RightAttackStep.gameObject;
		tutorial.m_AlternateAttackLeftUI = tutorial.m_AlternateLeftAttack.gameObject; tutorial.m_AlternateAttackRightUI = tutorial.m_AlternateRightAttack.gameObject;
		tutorial.m_ChangeWeaponUI = tutorial.m_ChangeWeaponStep.gameObject; tutorial.m_ThrowArrowUI = tutorial.m_ThrowArrowStep.gameObject;
		tutorial.m_UseSpellUI = tutorial.m_UseSpellStep.gameObject;
		// Each step's own object is its UI object. The true argument includes steps on inactive
		// children.
		foreach (TutorialStepBase step in steps.GetComponentsInChildren<TutorialStepBase>(true)) step.m_UIGO = step.gameObject;
		// The steps' labels and the closing one show their text from the language data (InGameMenu_Tutorial_<step>_<label>).
		foreach (TutorialStepBase step in steps.GetComponentsInChildren<TutorialStepBase>(true))
			foreach (FieldInfo field in step.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith("m_Lbl")))
				field.SetValue(step, TutorialLabel(step, field.Name.Substring(5)));
		tutorial.m_LblInfo = Localized("InGameMenu_Tutorial_YouAreReady", steps).gameObject;
		// The four orders share the move and jump steps and the closing spell step. The melee
		// orders teach the sword before the arrows, the ranged orders teach the arrows first, and
		// the alternate orders swap in the alternate attack steps.
		tutorial.m_TutorialStepsForMelee = new TutorialStepBase[] { tutorial.m_MoveStep, tutorial.m_JumpStep, tutorial.m_LeftAttackStep, tutorial.m_RightAttackStep, tutorial.m_ChangeWeaponStep, tutorial.m_ThrowArrowStep, tutorial.m_UseSpellStep };
		tutorial.m_TutorialStepsForAlternateMelee = new TutorialStepBase[] { tutorial.m_MoveStep, tutorial.m_JumpStep, tutorial.m_AlternateLeftAttack, tutorial.m_AlternateRightAttack, tutorial.m_ChangeWeaponStep, tutorial.m_ThrowArrowStep, tutorial.m_UseSpellStep };
		tutorial.m_TutorialStepsForRanged = new TutorialStepBase[] { tutorial.m_MoveStep, tutorial.m_JumpStep, tutorial.m_ThrowArrowStep, tutorial.m_ChangeWeaponStep, tutorial.m_LeftAttackStep, tutorial.m_RightAttackStep, tutorial.m_UseSpellStep };
		tutorial.m_TutorialStepsForAlternateRanged = new TutorialStepBase[] { tutorial.m_MoveStep, tutorial.m_JumpStep, tutorial.m_ThrowArrowStep, tutorial.m_ChangeWeaponStep, tutorial.m_AlternateLeftAttack, tutorial.m_AlternateRightAttack, tutorial.m_UseSpellStep };
		// The runner keeps the attack and spell steps, and also the alternate ones, directly.
		runner.m_TutorialLeftAttackStep = tutorial.m_LeftAttackStep; runner.m_TutorialRightAttackStep = tutorial.m_RightAttackStep;
		runner.m_AlternateAttackLeftStep = tutorial.m_AlternateLeftAttack; runner.m_AlternateAttackRightStep = tutorial.m_AlternateRightAttack;
		runner.m_TutorialUseSpellStep = tutorial.m_UseSpellStep;
		return tutorial;
	}

	/// <summary>A step's label: Start, Info, Complete, MoveLeft, MoveUpDown, TakeSpell... keyed by the step (an alternate attack by its side).</summary>
	static GameObject TutorialLabel(TutorialStepBase step, string label)
	{
		// Strip Tutorial and Step from the type name, so TutorialMoveStep gives Move,
		// TutorialLeftAttackStep gives LeftAttack, and TutorialAlternateAttackLeft gives
		// AlternateAttackLeft before being mapped to LeftAttack below.
		string name = step.GetType().Name.Replace("Tutorial", "").Replace("Step", "");
		name = name == "AlternateAttackLeft" ? "LeftAttack" : name == "AlternateAttackRight" ? "RightAttack" : name;
		// "Move" is removed from the label, so MoveLeft becomes Left and MoveUpDown becomes
		// UpDown, and the arrow-type info is shortened to ChangeType.
		label = label.Replace("Move", "").Replace("InfoChangingArrowType", "ChangeType");
		// An attack step's Info label is keyed by its side. For TutorialAlternateAttackLeft with
		// m_LblInfo, name is LeftAttack and label is Left, giving
		// InGameMenu_Tutorial_LeftAttack_Left, the same key as the plain left attack step.
		if (label == "Info" && name.EndsWith("Attack")) label = name.Replace("Attack", "");
		return Localized("InGameMenu_Tutorial_" + name + "_" + label, step.transform).gameObject;
	}

	/// <summary>The controller's own nodes: the aim point enemies and spells aim at, the rider's and the horse's animations.</summary>
	static void Player(PlayerController controller, Transform player)
	{
		// The aim point is 2 above the player's origin.
		controller.m_AimPoint = Node("AimPoint", player).transform;
		controller.m_AimPoint.localPosition = new Vector3(0f, 2f, 0f);
		controller.m_RiderAnimation = controller.GetComponent<Runner>().m_Knight.GetComponent<Animation>();
		// The horse's Animation is on its own child of the player, separate from the Knight's.
		controller.m_RiderHorseAnimation = Node("Horse", player, typeof(Animation)).GetComponent<Animation>();
	}
}
