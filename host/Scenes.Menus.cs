// The menu scenes: MainMenu (menu, market, character, settings, start-game, achievement, in-app and alert windows), FpsCheck,
// Transition and Missions, each with the objects and inspector fields the menu jobs read. Art is a blank placeholder;
// Wire fills the widget fields.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
		// Both static sound-state arrays are set to one shared array holding only MainMenu, before
		// any object in the scene is built below. A change made through one of the two fields is
		// seen through the other.
		s_SoundStates = s_WindowSoundStates = new[] { GlobalVariables.GameStates.MainMenu };
		MainMenuManager manager = Add<MainMenuManager>("MainMenuManager", null);
		AchievementManager achievements = Add<AchievementManager>("AchievementManager", null);
		Add<AdNetworkSetup>("AdNetworkSetup", null);
		// The menu's banner: first 5 s after the menu opens, then kept 30 s and shown again once a minute has passed since
		// the last banner (guesses); the interstitial 3 s after coming back from a run.
		MainMenuBannerAd banner = Ad<MainMenuBannerAd>(AdType.Banner, GlobalVariables.GameStates.MainMenu);
		banner._lifeTime = 30f;
		banner.m_CooldownTime = 60f;
		Ad<MainMenuInterstitialAd>(AdType.Interstitial, GlobalVariables.GameStates.MainMenu);
		// The rider's item prefabs are built before the windows, because the one ItemSelection is
		// handed to both the manager and the market below.
		ItemSelection items = RiderItems();
		MainMenuRider rider = Add<MainMenuRider>("MainMenuRider", null);
		Camera camera = Add<Camera>("MainCamera", null);
		// The tag lets Unity's Camera.main find this camera. The same camera is also passed to the
		// market, character and main windows.
		camera.gameObject.tag = "MainCamera";
		Transform ui = Node("UI Root", null).transform;
		// The fade sprite and the splash are single objects shared by reference. The manager,
		// market, character and main windows all receive the same two.
		GameObject fade = Node("ScreenFade", ui, typeof(UISprite));
		GameObject splash = Node("CorvusSplash", ui, typeof(UISprite));
		Label("Label", splash.transform, "Corvus Games");

		// The social prefab carries both social components and DontDestroyOnLoadScript on one
		// object.
		manager.m_SocialManagerPrefab = Prefab("SocialManager", typeof(FbManager), typeof(TwtManager), typeof(DontDestroyOnLoadScript));
		manager.m_PurchasedInAppManager = Prefab("PurchasedInAppManager", typeof(PurchasedInAppManager));
		MusicManager music = Prefab("Musics", typeof(MusicManager)).GetComponent<MusicManager>();
		music.m_MainMenuMusic = Add<AudioSource>("MainMenuMusic", music.transform);
		music.m_InGameMusic = Add<AudioSource>("InGameMusic", music.transform);
		music.m_PlayerDeathMusic = Add<AudioSource>("PlayerDeathMusic", music.transform);
		// GetComponentsInChildren also searches the root, so every AudioSource under Musics loops,
		// including the three tracks added just above.
		foreach (AudioSource track in music.GetComponentsInChildren<AudioSource>()) track.loop = true;
		Sounds(music.gameObject);
		manager.m_MusicsPrefab = music.gameObject;
		manager.m_ItemSelection = items;
		manager.m_ScreenFade = fade;
		manager.m_CorvusSplash = splash;

		MainWindow main = Add<MainWindow>("MainUI", ui);
		// Each key becomes both the label's name and its localization key. Localized parses it
		// with Enum.Parse, which throws if the string is not a LocalizationKeys member.
		foreach (string key in new[] { "MM_StartButton", "MM_MissionMode", "MM_MarketButton", "MM_CharacterButton", "MM_SettingsButton" })
			Localized(key, main.transform);
		GameObject popup = Node("InAppPopUp", ui);
		Localized("MM_InAppPopup_Message", popup.transform);
		// The popup is hidden at build time. Both windows and the skills item below keep a
		// reference to it.
		popup.SetActive(false);

		MarketUI market = Add<MarketUI>("MarketUI", ui);
		market.m_Tweener = market.gameObject.AddComponent<TweenScale>();
		market.m_TabGrid = Node("TabGrid", market.transform, typeof(UIGrid));
		market.m_ItemGrid = Node("ItemGrid", market.transform, typeof(UIGrid));
		market.m_TabScrollView = Node("TabScrollView", market.transform, typeof(UIScrollView)).transform;
		market.m_ItemScrollView = Node("ItemScrollView", market.transform, typeof(UIScrollView)).transform;
		market.m_MainCamera = camera;
		market.m_MainUIGO = main.gameObject;
		market.m_MarketUIGO = market.gameObject;
		market.m_InAppPopUpUIGO = popup;
		market.m_ScreenFade = fade;
		market.m_ItemSelection = items;

		CharacterUI character = Add<CharacterUI>("CharacterUI", ui);
		character.m_Tweener = character.gameObject.AddComponent<TweenScale>();
		character.m_TabGrid = Node("TabGrid", character.transform, typeof(UIGrid));
		character.m_ItemGrid = Node("ItemGrid", character.transform, typeof(UIGrid));
		character.m_TabScrollView = Node("TabScrollView", character.transform, typeof(UIScrollView));
		character.m_ItemScrollView = Node("ItemScrollView", character.transform, typeof(UIScrollView));
		character.m_SkillsItem = Node("SkillsItem", character.transform, typeof(SkillsItem));
		// The skills item holds its own reference to the popup, in addition to the character
		// window's field.
		character.m_SkillsItem.GetComponent<SkillsItem>().m_InAppPopUp = popup;
		character.m_StatisticsItem = Node("StatisticsItem", character.transform, typeof(StatisticsItem));
		character.m_MainCamera = camera;
		character.m_MainUIGO = main.gameObject;
		character.m_CharacterUIGO = character.gameObject;
		character.m_InAppPopUpUIGO = popup;
		character.m_ScreenFade = fade;
		// The popup's buttons: No closes it; Yes closes it and the window it came from (that window's exit and the end of
		// its closing tween) and opens the in-app window.
		Button("NoButton", popup.transform, "No").GetComponent<UIButton>().onClick.Add(new EventDelegate(() => popup.SetActive(false)));
		// Each branch runs only for a window that is active, so whichever of the two opened the
		// popup is closed. If both are active, both are closed before main opens the in-app
		// window.
		Button("YesButton", popup.transform, "Yes").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
		{
			popup.SetActive(false);
			if (market.gameObject.activeSelf) { market.Exit(); market.OnAnimationEnd(); }
			if (character.gameObject.activeSelf) { character.Exit(); character.OnAnimationEnd(); }
			main.ShowInAppUI();
		}));

		SettingsUI settings = Add<SettingsUI>("SettingsUI", ui);
		settings.m_MainUIGO = main.gameObject;
		settings.m_SettingsUIGO = settings.gameObject;
		// EventDelegate binds by method name. Each string must match a method on SettingsUI, or
		// the toggle calls nothing.
		settings.m_TutorialToggle = Toggle("TutorialToggle", settings, "OnTutorialClick");
		settings.m_ReverseAxisToggle = Toggle("ReverseAxisToggle", settings, "OnReverseAxisClick");
		settings.m_RoadAssistToggle = Toggle("RoadAssistToggle", settings, "OnRoadAssistClick");
		// Slider fills each binding's m_UISlider by reflection. Every type in this array must
		// therefore have a public instance field of that name.
		foreach (Type slider in new[] { typeof(MusicSlider), typeof(SoundSlider), typeof(SensitivitySlider) })
			Slider(slider, settings.transform);
		settings.m_SelectedLanguage = Label("SelectedLanguage", settings.transform, "");

		StartGameUI start = Add<StartGameUI>("StartGameUI", ui);
		start.m_MainUIGO = main.gameObject;
		start.m_StartGameUIGO = start.gameObject;
		start.m_AchievementManager = achievements;
		// All five arrays are sized 3 and filled in the same loop. Index i therefore refers to the
		// same achievement slot in every array; for example, slot 2 is Achievement2 with its own
		// Name, Info, ProgressBar and Slider.
		start.m_AchievementGO = new GameObject[3];
		start.m_AchievementNames = new UILabel[3];
		start.m_AchievementInfos = new UILabel[3];
		start.m_AchievementProgressBarContainerGOS = new GameObject[3];
		start.m_AchievementSliders = new UISlider[3];
		for (int i = 0; i < 3; i++)
		{
			start.m_AchievementGO[i] = Node("Achievement" + i, start.transform);
			start.m_AchievementNames[i] = Label("Name", start.m_AchievementGO[i].transform, "");
			start.m_AchievementInfos[i] = Label("Info", start.m_AchievementGO[i].transform, "");
			start.m_AchievementProgressBarContainerGOS[i] = Node("ProgressBar", start.m_AchievementGO[i].transform);
			// The slider sits under its ProgressBar node, so hiding the container also hides the
			// slider.
			start.m_AchievementSliders[i] = Add<UISlider>("Slider", start.m_AchievementProgressBarContainerGOS[i].transform);
		}
		start.m_RandomEventContainer = Node("RandomEvent", start.transform);
		start.m_EventInfo = Label("EventInfo", start.m_RandomEventContainer.transform, "");
		start.m_SpinerIndicatorGO = Spinner(start.transform);

		AchievementWindow achievementWindow = Add<AchievementWindow>("AchievementWindow", ui);
		achievementWindow.m_Grid = Node("Grid", achievementWindow.transform, typeof(UIGrid));
		// The grid script is the UIGrid that Node attached to the same Grid object, kept alongside
		// its GameObject.
		achievementWindow.m_GridScript = achievementWindow.m_Grid.GetComponent<UIGrid>();
		achievementWindow.m_ComplAchPrefab = Prefab("CompletedAchievement", typeof(CompletedAchievement));
		// The completed-achievement prefab is not under the UI root. It gets its own WireAll,
		// which the later WireAll(ui) call would not reach.
		WireAll(achievementWindow.m_ComplAchPrefab);

		// The in-app window, and the alert, left active so its Awake registers it (it hides itself).
		InAppUI inApp = InAppWindow(ui);
		inApp.m_MainUIGO = main.gameObject;
		// The alert's result is not kept. It is not in the list hidden at the end of this method,
		// so it stays active.
		AlertWindow(ui);

		main.m_InAppUIGO = inApp.gameObject;
		main.m_ScreenFade = fade;
		main.m_MainCamera = camera.gameObject;
		main.m_MainUIGO = main.gameObject;
		main.m_MarketUIGO = market.gameObject;
		main.m_MarketUI = market;
		main.m_CharacterUIGO = character.gameObject;
		main.m_CharacterUI = character;
		main.m_SettingsUIGO = settings.gameObject;
		main.m_StartGameUIGO = start.gameObject;
		main.m_MainMenuRider = rider;
		main.m_MainMenuManager = manager;
		main.m_AchievementManager = achievements;
		main.m_AchievementWindowGO = achievementWindow.gameObject;
		// The tab, item and spell prefabs are built here, outside the UI root. This is why they
		// receive their own Sounds calls after WireAll(ui).
		main.m_MarketTabPrefab = MarketTabPrefab();
		main.m_MarketItemPrefab = MarketItemPrefab();
		main.m_CharacterTabPrefab = Prefab("CharacterTab", typeof(CharacterTab));
		WireAll(main.m_CharacterTabPrefab);
		main.m_SpellItemPrefab = SpellItemPrefab();
		main.m_ProgressIndicator = Spinner(main.transform);
		// Both arrays are empty rather than null: zero materials and zero texture names.
		manager.m_LowQualityTexturedMaterials = new Material[0];
		manager.m_HighQualityTextureNames = new string[0];
		// WireAll runs only after every window has been created under the UI root, so it reaches
		// all of them in one pass.
		WireAll(ui.gameObject);
		foreach (GameObject root in new[] { main.m_MarketTabPrefab, main.m_MarketItemPrefab, main.m_CharacterTabPrefab, main.m_SpellItemPrefab })
			Sounds(root);
		// Each window is parented to the UI root without keeping its world position, then hidden.
		// The main window and the alert are not in this list, so they are the ones left active
		// when the scene starts.
		foreach (GameObject window in new[] { market.gameObject, character.gameObject, settings.gameObject, start.gameObject, achievementWindow.gameObject, main.m_InAppUIGO, main.m_CreditsUIGO })
		{
			window.transform.SetParent(ui, false);
			window.SetActive(false);
		}
	}

	/// <summary>The in-app window: one pack per InAppItemType, each with its buy button, and the exit button (onClick InAppUI.Exit).</summary>
	static InAppUI InAppWindow(Transform ui)
	{
		// Enum.GetValues returns the members in order of their underlying value. m_Items holds one
		// pack per value, in that order, each object named after its member.
		InAppUI inApp = Add<InAppUI>("InAppUI", ui);
		inApp.m_Items = Enum.GetValues(typeof(GlobalVariables.InAppItemType)).Cast<GlobalVariables.InAppItemType>().Select(type =>
		{
			InAppItem pack = Add<InAppItem>(type.ToString(), inApp.transform);
			pack.m_InAppItemType = type;
			pack.m_ItemName = Label("Name", pack.transform, "");
			pack.m_ItemInfo = Label("Info", pack.transform, "");
			// The buy button is created but not stored on the pack and given no click handler
			// here.
			Button("BuyButton", pack.transform, "Buy");
			return pack;
		}).ToArray();
		// The exit button calls InAppUI.Exit by name through EventDelegate.
		Button("ExitButton", inApp.transform, "Close").GetComponent<UIButton>().onClick.Add(new EventDelegate(inApp, "Exit"));
		return inApp;
	}

	/// <summary>The rider's prefabs, one per item type in enum order: armours carry RiderAnimationSetup, horses (the horse
	/// armours) RiderHorse, weapons are bare; the horse textures and tail colours per horse type.</summary>
	static ItemSelection RiderItems()
	{
		// ItemSelection is placed at the scene root, not under the UI.
		ItemSelection items = Add<ItemSelection>("ItemSelection", null);
		// Each array index follows the enum's non-None names in GetNames order. For example, an
		// enum with members None, X and Y yields a two-element array: X's prefab at 0 and Y's at
		// 1.
		items.m_Armors = Prefabs<GlobalVariables.ArmorTypes>(name =>
		{
			RiderAnimationSetup setup = Prefab(name, typeof(RiderAnimationSetup)).GetComponent<RiderAnimationSetup>();
			// Fur, right hand, bow and sword nodes all hang under Root, not directly under the
			// prefab.
			setup.m_RootNode = Node("Root", setup.transform).transform;
			setup.m_FurTransform = Node("Fur", setup.m_RootNode).transform;
			setup.m_RightHandNode = Node("RightHand", setup.m_RootNode).transform;
			setup.m_RiderBowNode = Node("BowNode", setup.m_RootNode).transform;
			setup.m_RiderSwordNode = Node("SwordNode", setup.m_RootNode).transform;
			Sounds(Wire(setup).gameObject, s_RiderItemSoundStates);
			return setup.transform;
		});
		items.m_HorseArmors = Prefabs<GlobalVariables.HorseArmorTypes>(name =>
		{
			RiderHorse horse = Prefab(name, typeof(RiderHorse)).GetComponent<RiderHorse>();
			horse.m_RootNode = Node("Root", horse.transform).transform;
			horse.m_Saddle = Node("Saddle", horse.m_RootNode).transform;
			horse.m_HorseRenderer = Add<SkinnedMeshRenderer>("Body", horse.m_RootNode);
			horse.m_HorseRenderer.sharedMaterial = new Material("");
			horse.m_TailTransparent = Add<MeshRenderer>("TailTransparent", horse.m_RootNode).transform;
			horse.m_TailTransparent.renderer.sharedMaterial = new Material("");
			return horse.transform;
		});
		// Swords and axes share MeleeWeapon, so both kinds get the same trail, edge and sound
		// setup.
		items.m_Swords = Prefabs<GlobalVariables.SwordTypes>(MeleeWeapon);
		items.m_Axes = Prefabs<GlobalVariables.AxeTypes>(MeleeWeapon);
		items.m_Bows = Prefabs<GlobalVariables.BowTypes>(name =>
		{
			// Animation is added together with BowAnimationEvent so that bow.animation at the next
			// line finds the component.
			BowAnimationEvent bow = Prefab(name, typeof(Animation), typeof(BowAnimationEvent)).GetComponent<BowAnimationEvent>();
			bow.m_BowAnimation = bow.animation;
			bow.m_ArrowNode = Node("ArrowNode", bow.transform).transform;
			bow.m_VisualArrow = Node("VisualArrow", bow.transform).transform;
			bow.m_BowString = Node("String", bow.transform).transform;
			Sounds(Wire(bow).gameObject, s_RiderItemSoundStates);
			return bow.transform;
		});
		// textures is a factory, so each of the five horse-armour fields gets its own array of
		// five fresh 4×4 textures rather than sharing one array. The five colours below match that
		// count.
		Func<Texture[]> textures = () => Enumerable.Range(0, 5).Select(i => (Texture)new Texture2D(4, 4)).ToArray();
		items.m_HorsesNoArmor = textures();
		items.m_HorsesLeather = textures();
		items.m_HorsesChain = textures();
		items.m_HorsesPlate = textures();
		items.m_HorsesFullPlate = textures();
		items.m_HorseColors = Enumerable.Repeat(Color.white, 5).ToArray();
		return items;
	}

	/// <summary>A sword or axe: its trail, edge and sounds.</summary>
	static Transform MeleeWeapon(string name)
	{
		WeaponNodes nodes = Prefab(name, typeof(WeaponNodes)).GetComponent<WeaponNodes>();
		// The trail node carries a MeshFilter alongside SwordTrail on the same object.
		nodes.m_TrailNode = Node("Trail", nodes.transform, typeof(MeshFilter), typeof(SwordTrail)).transform;
		nodes.m_EdgeNode = Node("Edge", nodes.transform).transform;
		// The edge sits one unit up the weapon's local y axis from its origin.
		nodes.m_EdgeNode.localPosition = new Vector3(0f, 1f, 0f);
		Sounds(Wire(nodes).gameObject, s_RiderItemSoundStates);
		return nodes.transform;
	}

	/// <summary>One prefab per member of an item enum, None left out.</summary>
	static Transform[] Prefabs<E>(Func<string, Transform> make) where E : struct, Enum
	{
		// Only the exact name "None" is filtered out. make is called once per remaining name, and
		// the results come back as an array.
		return Enum.GetNames(typeof(E)).Where(n => n != "None").Select(make).ToArray();
	}

	static GameObject MarketTabPrefab()
	{
		MarketTab tab = Prefab("MarketTab", typeof(MarketTab)).GetComponent<MarketTab>();
		// The button and the sprite are added to the tab's own object, not to children.
		tab.m_Button = tab.gameObject.AddComponent<UIButton>();
		tab.m_TabSprite = tab.gameObject.AddComponent<UISprite>();
		return Wire(tab).gameObject;
	}

	/// <summary>A market slot: name, info and price labels, and the buy, equip and equipped buttons with their labels.</summary>
	static GameObject MarketItemPrefab()
	{
		MarketItem item = Prefab("MarketItem", typeof(MarketItem)).GetComponent<MarketItem>();
		Transform t = item.transform;
		item.m_ItemSprite = item.gameObject.AddComponent<UISprite>();
		item.m_ItemName = Label("Name", t, "");
		item.m_ItemInfo = Label("Info", t, "");
		item.m_BuyButton = Button("BuyButton", t, "Buy");
		// The buy button's sprite is added to the button object itself. Its price label is a child
		// of that button.
		item.m_BuyButtonSprite = item.m_BuyButton.AddComponent<UISprite>();
		item.m_ItemPrice = Label("Price", item.m_BuyButton.transform, "");
		item.m_BuyButton2 = Button("BuyButton2", t, "Buy");
		item.m_ItemPrice2 = Label("Price", item.m_BuyButton2.transform, "");
		item.m_EquipButton = Button("EquipButton", t, "Equip");
		item.m_EquipButton2 = Button("EquipButton2", t, "");
		item.m_EquipButton2Label = item.m_EquipButton2.GetComponentInChildren<UILabel>();
		item.m_UnEquipButton = Button("UnEquipButton", t, "Unequip");
		item.m_EquippedButton = Button("EquippedButton", t, "Equipped");
		item.m_EquippedButton2 = Button("EquippedButton2", t, "");
		item.m_EquippedButton2Label = item.m_EquippedButton2.GetComponentInChildren<UILabel>();
		item.m_EquippedButton3 = Button("EquippedButton3", t, "Equipped");
		// The lock sprite carries a fixed "Locked" label as its child.
		item.m_LockImage = Add<UISprite>("Lock", t);
		Label("Label", item.m_LockImage.transform, "Locked");
		item.m_ItemReq = Node("ItemReq", t);
		item.m_ItemReqLabel = Label("Requires", item.m_ItemReq.transform, "");
		item.m_ItemReqImage = Add<UISprite>("Stat", item.m_ItemReq.transform);
		return Wire(item).gameObject;
	}

	/// <summary>A spell slot of the character screen: its labels and the upgrade, select and selected buttons.</summary>
	static GameObject SpellItemPrefab()
	{
		SpellItem item = Prefab("SpellItem", typeof(SpellItem)).GetComponent<SpellItem>();
		item.m_ItemSprite = item.gameObject.AddComponent<UISprite>();
		item.m_BuyButton = Button("BuyButton", item.transform, "Upgrade");
		item.m_Price = Label("Price", item.m_BuyButton.transform, "");
		item.m_SelectButton = Button("SelectButton", item.transform, "Select");
		item.m_SelectedButton = Button("SelectedButton", item.transform, "Selected");
		item.m_ItemReq = Node("ItemReq", item.transform);
		item.m_ItemReqLabel = Label("Requires", item.m_ItemReq.transform, "");
		return Wire(item).gameObject;
	}

	/// <summary>
	/// The FPS-check scene is a single root object holding FpsCheck.
	/// </summary>
	static void FpsCheck()
	{
		Add<FpsCheck>("FpsCheck", null);
	}

	static void Transition()
	{
		Add<TransitionScene>("TransitionScene", null);
		// With no states passed, the banner's m_ActiveState is an empty array.
		Ad<TransitionBannerAd>(AdType.Banner);
		Transform ui = Node("UI Root", null).transform;
		// The key string must appear in LocalizationKeys spelled exactly as written here, or
		// Enum.Parse throws.
		Localized("Transtion_Loading", ui);
		// Spinner always returns the indicator hidden. The loading screen turns it on at once.
		Spinner(ui).SetActive(true);
	}

	static void Missions()
	{
		// As in MainMenu, both state arrays share one array, here holding only Missions.
		s_SoundStates = s_WindowSoundStates = new[] { GlobalVariables.GameStates.Missions };
		MissionSelection selection = Add<MissionSelection>("MissionSelection", null);
		Ad<MissionInterstitialAd>(AdType.Interstitial, GlobalVariables.GameStates.Missions);
		Transform ui = Node("UI Root", null).transform;
		selection.m_RootUI = Node("MapUI", ui);
		Localized("MM_MissionMode", selection.m_RootUI.transform);
		selection.m_ProgressIndicator = Spinner(ui);
		MissionStartUI briefing = Add<MissionStartUI>("MissionStartUI", ui);
		selection.m_MissionStartUI = briefing.gameObject;
		// The briefing's main UI is the map root made just above, not a MainWindow.
		briefing.m_MainUIGO = selection.m_RootUI;
		briefing.m_MissionStartUI = briefing.gameObject;
		briefing.m_MissionName = Label("Name", briefing.transform, "");
		briefing.m_MissionDescription = Label("Description", briefing.transform, "");
		briefing.m_RewardInfo = Label("Reward", briefing.transform, "");
		briefing.m_StartButton = Button("StartButton", briefing.transform, "Start");
		briefing.m_ExitButton = Button("ExitButton", briefing.transform, "Cancel");
		briefing.m_ExitButton2 = Button("ExitButton2", briefing.transform, "Cancel");
		briefing.m_StoryGO = Node("Story", briefing.transform);
		Localized("General_Story", briefing.m_StoryGO.transform);
		briefing.m_RandomEventContainer = Node("RandomEvent", briefing.transform);
		briefing.m_EventInfo = Label("EventInfo", briefing.m_RandomEventContainer.transform, "");
		briefing.m_SpinerIndicatorGO = Spinner(briefing.transform);
		Wire(briefing);
		Sounds(briefing.gameObject);
		// The briefing is wired and given sounds while still active, and hidden only afterwards.
		briefing.gameObject.SetActive(false);

		// The map: a camera rig looking down on the 50 mission nodes, laid out 10 by 5 inside the camera's limits.
		MapCamera map = Add<MapCamera>("MapCamera", null);
		Camera camera = Add<Camera>("Camera", map.transform);
		// Rotating 90° about x turns the camera's forward axis to point straight down the world's
		// −y.
		camera.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		map.m_MissionStartUIGO = briefing.gameObject;
		// The soft limits of ±100 sit inside hard limits of ±120 on both axes.
		map.m_LimitBottomLeft = new Vector2(-100f, -100f);
		map.m_LimitTopRight = new Vector2(100f, 100f);
		map.m_HardLimitBottomLeft = new Vector2(-120f, -120f);
		map.m_HardLimitTopRight = new Vector2(120f, 120f);
		MissionSelect select = map.gameObject.AddComponent<MissionSelect>();
		select.m_MissionSelection = selection;
		select.m_MissionStartUIGO = briefing.gameObject;
		select.m_CompletedMissionMaterial = new Material("");
		select.m_CurrentMissionMaterial = new Material("");
		select.m_LockedMissionMaterial = new Material("");
		for (int i = 0; i < 50; i++)
		{
			// Mission nodes are created at the scene root, not under the map camera.
			GameObject node = Node("Mission" + (i + 1), null, typeof(Mission), typeof(SphereCollider), typeof(MeshRenderer));
			// The column is i % 10 and the row is the integer i / 10. For example, i = 0 gives
			// (−45, 0, −40), i = 9 gives (45, 0, −40) and i = 49 gives (45, 0, 40). All nodes
			// therefore fall inside the ±100 soft limits.
			node.transform.position = new Vector3(-45f + 10f * (i % 10), 0f, -40f + 20f * (i / 10));
			// Numbers start at zero while names start at one, so Mission1 has m_MissionNo 0.
			node.GetComponent<Mission>().m_MissionNo = i;
			// A radius of 3 is less than half the 10-unit column spacing, so neighbouring
			// colliders never overlap.
			node.GetComponent<SphereCollider>().radius = 3f;
		}
	}

	/// <summary>An ad of the scene with its inspector settings: of what kind it is and in which states it is offered (always, when the state matches).</summary>
	static T Ad<T>(AdType type, params GlobalVariables.GameStates[] states) where T : AdBase
	{
		// Each ad is a root object named after its component type.
		T ad = Add<T>(typeof(T).Name, null);
		ad.m_Type = type;
		// Every ad built through this helper gets the same m_ShowingChange of 100.
		ad.m_ShowingChange = 100f;
		ad.m_ActiveState = states;
		return ad;
	}

	static UILabel Label(string name, Transform parent, string text)
	{
		// A null parent leaves the label at the scene root.
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>The alert, left active so its Awake registers it (it hides itself): title, message and its two buttons.</summary>
	static AlertUI AlertWindow(Transform ui)
	{
		AlertUI alert = Add<AlertUI>("AlertUI", ui);
		alert.m_TitleLabel = Label("Title", alert.transform, "");
		alert.m_MessageLabel = Label("Message", alert.transform, "");
		alert.m_ConfirmButton = Button("ConfirmButton", alert.transform, "OK");
		alert.m_CloseButton = Button("CloseButton", alert.transform, "Close");
		// Confirm and Close are bound by name on AlertUI. Each button calls its method on the same
		// alert instance.
		alert.m_ConfirmButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(alert, "Confirm"));
		alert.m_CloseButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(alert, "Close"));
		return alert;
	}

	/// <summary>A label whose text LocalizedText fills from the language data.</summary>
	static UILabel Localized(string key, Transform parent)
	{
		UILabel label = Label(key, parent, "");
		LocalizedText localized = label.gameObject.AddComponent<LocalizedText>();
		// The label's name is the key itself. Enum.Parse is case-sensitive and throws
		// ArgumentException for a key that is not a member.
		localized.m_Key = (LocalizationManager.LocalizationKeys)Enum.Parse(typeof(LocalizationManager.LocalizationKeys), key);
		localized.m_Label = label;
		return label;
	}

	static GameObject Button(string name, Transform parent, string text)
	{
		// The caption is a child named "Label". MarketItemPrefab relies on this when it looks up a
		// button's label with GetComponentInChildren.
		GameObject button = Node(name, parent, typeof(UIButton));
		Label("Label", button.transform, text);
		return button;
	}

	/// <summary>A toggle whose onChange calls the handler, as the inspector sets it.</summary>
	static UIToggle Toggle(string name, MonoBehaviour handler, string method)
	{
		// The toggle is created as a child of the handler's own object.
		UIToggle toggle = Add<UIToggle>(name, handler.transform);
		toggle.onChange.Add(new EventDelegate(handler, method));
		return toggle;
	}

	/// <summary>A slider and its binding script (MusicSlider, SoundSlider, SensitivitySlider), onChange calling ValueChanged.</summary>
	static void Slider(Type binding, Transform parent)
	{
		GameObject go = Node(binding.Name, parent, typeof(UISlider), binding);
		// GetField finds only public fields. For a binding type without a public m_UISlider, it
		// returns null and this line throws.
		binding.GetField("m_UISlider").SetValue(go.GetComponent(binding), go.GetComponent<UISlider>());
		// The binding is cast to MonoBehaviour because EventDelegate's by-name constructor takes
		// one. ValueChanged must exist on every binding type.
		go.GetComponent<UISlider>().onChange.Add(new EventDelegate((MonoBehaviour)go.GetComponent(binding), "ValueChanged"));
	}


	/// <summary>The spinning progress indicator, hidden until a script shows it.</summary>
	static GameObject Spinner(Transform parent)
	{
		ProgressIndicator spinner = Add<ProgressIndicator>("ProgressIndicator", parent);
		spinner.m_ImageTransform = Node("Image", spinner.transform, typeof(UISprite)).transform;
		// The indicator is returned already inactive. Callers either store it or activate it, as
		// Transition does.
		spinner.gameObject.SetActive(false);
		return spinner.gameObject;
	}
}
