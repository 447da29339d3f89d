/*
 * Drives the main menu scene. On load it sets up global state and creates the social, purchase and
 * music managers only when their GlobalVariables flags are unset. It also loads saved data the
 * first time, picks store product ids by platform and builds the rider preview. Each frame it
 * sends the player to the FPS check scene until that check has run, then hides the splash and
 * lowers the quality level once from the FPS and RAM results. It also reopens saving after a
 * delay. Pausing saves through DataManager, and resuming calls DataManager.DeleteSavedDataFour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

    public GameObject m_SocialManagerPrefab = null;
    public GameObject m_PurchasedInAppManager = null;

    /// <summary>
    /// Seconds counted in Update while saving is blocked; reset to 0 when saving is allowed again.
    /// </summary>
    float _ElapsedSavingTime = 0f;

    /// <summary>
    /// Assigned in Start for iPhone and Android only, so it stays null on any other platform.
    /// </summary>
    public string[] m_ProductIdentifiers = null;

    public AchievementManager m_AchievementManager = null;
    public bool m_InitSuccess = false;

    public List<GoogleSkuInfo> m_ProductsAndroid = null;

    public MenuStates m_MenuState = MenuStates.Main;

    public ItemSelection m_ItemSelection = null;

    public GameObject m_MusicsPrefab = null;

    public GameObject m_ScreenFade = null;

    public GameObject m_CorvusSplash = null;
    float _SplashWaitingTime = 3f;

    /// <summary>
    /// Set when the splash-closing coroutine starts, so Update does not start it again on later
    /// frames.
    /// </summary>
    bool _ClosingSplashStarted = false;

    /// <summary>
    /// Works with m_HighQualityTextureNames as parallel arrays: name i is the Resources path of the
    /// texture for material i.
    /// </summary>
    public Material[] m_LowQualityTexturedMaterials = null;
    public string[] m_HighQualityTextureNames = null;

    bool _IsFpsCheckStarting = false;


    /// <summary>
    /// Runs before Start, so the fade object is already shown or hidden on the first frame; it is
    /// shown only when coming back from a game on the way to a mission.
    /// </summary>
    private void Awake() {
        // The -1 seed is written only when the key is missing, so a stored last mission is never
        // overwritten.
        if (!PlayerPrefs.HasKey(MissionManager.m_LastMissionKey)) {
            PlayerPrefs.SetInt(MissionManager.m_LastMissionKey, -1);
        }
        if (MissionManager.m_FromGameToMision) {
            m_ScreenFade.SetActive(true);
        }
        else {
            m_ScreenFade.SetActive(false);
        }
        GlobalVariables.m_SceneType = GlobalVariables.SceneTypes.MainMenu;

    }

    void SetLanguage() {
        // The global flag makes this run once per application run, so reloading the menu does not
        // reset a language picked since.
        if (!GlobalVariables.m_IsStartLanguageSetted) {
            LocalizationManager.CreateLanguagesNames();
            LocalizationManager.GetLanguageAtStart();
            GlobalVariables.m_IsStartLanguageSetted = true;
        }
    }

    // Use this for initialization
    void Start() {
        GlobalVariables.m_MissionModeActive = false;
        SetLanguage();

        // The flag limits this to one instantiation per run, so returning to this scene does not
        // create a second social manager.
        if (!GlobalVariables.m_IsSocialManagerCreated) {
            Instantiate(m_SocialManagerPrefab);
            GlobalVariables.m_IsSocialManagerCreated = true;
        }
        Application.targetFrameRate = 30;
        GarbageCollect();
        if (GlobalVariables.m_WasFPSChecked) {
            StartCoroutine("GarbageCollect");
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            m_ProductIdentifiers = new string[] {
                "com.corvusgames.arcaneknight.smallgold",
                "com.corvusgames.arcaneknight.mediumgold",
                "com.corvusgames.arcaneknight.largegold",
                "com.corvusgames.arcaneknight.xlargegold",

                "com.corvusgames.arcaneknight.smallgem",
                "com.corvusgames.arcaneknight.mediumgem",
                "com.corvusgames.arcaneknight.largegem",
                "com.corvusgames.arcaneknight.xlargegem",

                "com.corvusgames.arcaneknight.coindoubler",
                "com.corvusgames.arcaneknight.removeads"
            };
        }
        else if (Application.platform == RuntimePlatform.Android) {
            m_ProductIdentifiers = new string[] {
                "com.corvusgames.arcaneknight.smallgold",
                "com.corvusgames.arcaneknight.mediumgold",
                "com.corvusgames.arcaneknight.largegold",
                "com.corvusgames.arcaneknight.xlargegold",

                "com.corvusgames.arcaneknight.smallgem",
                "com.corvusgames.arcaneknight.mediumgem",
                "com.corvusgames.arcaneknight.largegem",
                "com.corvusgames.arcaneknight.xlargegem",

                "com.corvusgames.arcaneknight.coindoubler",
                "com.corvusgames.arcaneknight.removeads"
            };
            // The Android product list is emptied on each menu start before billing is initialized
            // again.
            if (m_ProductsAndroid != null) {
                m_ProductsAndroid.Clear();
            }
            EtceteraAndroid.askForReview(GlobalVariables.m_LaunchCountForReview, GlobalVariables.m_HourseBetweenPromptsForAndroidReview, GlobalVariables.m_HourseBetweenPromptsForAndroidReview,
                "Do you like this game", "Please review if you do!", false);
            GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");


        }

        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.MainMenu;
        GlobalVariables.m_ItemSelection = m_ItemSelection;
        // Saved data is loaded only on the first menu load, and the purchased in-app manager is
        // created in the same step.
        if (!GlobalVariables.m_DataLoaded) {
            Instantiate(m_PurchasedInAppManager);
            GlobalVariables.m_DataLoaded = true;
            DataManager.Load();
        }
        m_MenuState = MenuStates.Main;
        m_ItemSelection.CreateRider();
        RequestProductData();
        if (!GlobalVariables.m_IsMusicManagerCreated) {
            Instantiate(m_MusicsPrefab);
            GlobalVariables.m_IsMusicManagerCreated = true;
            // FadeIn is called only when the music manager is newly created, so returning to the
            // menu does not start the menu music again.
            MusicManager.instance.FadeIn(MusicManager.instance.m_MainMenuMusic);

        }
        GlobalVariables.m_MagicShieldAnimationEventSetupComplete = false;
        // The flag is cleared before the transition scene loads asynchronously, so the next visit
        // to this scene stays in the menu.
        if (MissionManager.m_FromGameToMision) {
            MissionManager.m_FromGameToMision = false;
            Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
        }
    }

    void DeleteRemoveAd() {
        PlayerPrefs.DeleteKey(GlobalVariables.InAppItemType.RemoveAds.ToString());
    }

    void DeleteCoinDoubler() {
        PlayerPrefs.DeleteKey(GlobalVariables.InAppItemType.CoinDoubler.ToString());
    }

    // Update is called once per frame
    void Update() {
        // T switches to Turkish in any build and stores 1 as the selected language. R and D only
        // work in debug builds, and F logs the stored purchase flags.
        if (Input.GetKeyDown(KeyCode.T)) {
            PlayerPrefs.SetInt("SelectedLanguage", 1);

            LocalizationManager.GetLanguage(LocalizationManager.SupportedLanguages.Turkish);
        }

        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.R)) {
            DeleteRemoveAd();
            PlayerPrefs.DeleteKey("SelectedLanguage");

            Debug.Log("DeleteRemoveAd");
        }
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.D)) {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.DeleteKey("SelectedLanguage");
            LocalizationManager.GetLanguage(LocalizationManager.SupportedLanguages.English);

            DeleteCoinDoubler();
            Debug.Log("DeleteCoinDoubler");
        }
        if (Input.GetKeyDown(KeyCode.F)) {
            if (PlayerPrefs.HasKey(GlobalVariables.InAppItemType.CoinDoubler.ToString())) {
                Debug.Log("CoinDoubler = " + PlayerPrefs.GetInt(GlobalVariables.InAppItemType.CoinDoubler.ToString()).ToString());
            }
            if (PlayerPrefs.HasKey(GlobalVariables.InAppItemType.RemoveAds.ToString())) {
                Debug.Log("RemoveAds = " + PlayerPrefs.GetInt(GlobalVariables.InAppItemType.RemoveAds.ToString()).ToString());
            }
        }
        // Until the FPS check has run, every frame loads the FPS check scene and returns. The
        // splash is marked as shown so it is not displayed again when the menu loads after that
        // check.
        if (!GlobalVariables.m_WasFPSChecked) {
            GlobalVariables.m_WasSplashShowed = true;
            Application.LoadLevel(GlobalVariables.m_FpsCheckSceneName);
            return;
        }
        // If the splash was already shown, it is hidden at once. Otherwise the close coroutine is
        // started a single time while the splash is active.
        if (GlobalVariables.m_WasSplashShowed) {
            if (m_CorvusSplash.activeSelf) {
                m_CorvusSplash.SetActive(false);
            }
        }
        else if (m_CorvusSplash.activeSelf && !_ClosingSplashStarted) {
            _ClosingSplashStarted = true;
            StartCoroutine("CloseSplash");
        }
        // This runs once per run and drops one quality level for each flag that is set. With
        // normal FPS, low FPS and insufficient RAM all set, it drops three levels. High-quality
        // textures are loaded only when RAM is sufficient.
        if (!GlobalVariables.m_WasQualityLevelSetted) {
            if (GlobalVariables.m_IsNormalFPS) {
                QualitySettings.DecreaseLevel();
            }
            if (GlobalVariables.m_IsLowFPS) {
                QualitySettings.DecreaseLevel();
            }
            if (GlobalVariables.m_InSufficientRam) {
                QualitySettings.DecreaseLevel();
            }
            else {
                SetHighTextures();

            }
            GlobalVariables.m_WasQualityLevelSetted = true;
        }
        // Once saving is blocked, m_CanSave turns true again after _ElapsedSavingTime reaches
        // m_SavingTime. For example, with m_SavingTime at 5 and 30 fps this takes about 150
        // frames.
        if (!GlobalVariables.m_CanSave) {
            _ElapsedSavingTime += Time.deltaTime;
            if (_ElapsedSavingTime >= GlobalVariables.m_SavingTime) {
                GlobalVariables.m_CanSave = true;
                _ElapsedSavingTime = 0;
            }
        }
    }
    /// <summary>
    /// Gives each material the texture named at the same index, so the names array must be at least
    /// as long as the materials array. A null material or an empty name skips that index. If an
    /// earlier index has the same name, its material's texture is reused instead of loading again:
    /// names [a, b, a] load a and b, then copy a's texture to index 2. Unused assets are freed at
    /// the end.
    /// </summary>
    void SetHighTextures() {
        bool equalityUsed = false;
        for (int i = 0; i < m_LowQualityTexturedMaterials.Length; i++) {
            equalityUsed = false;
            if (m_LowQualityTexturedMaterials[i] != null && m_HighQualityTextureNames[i] != null && m_HighQualityTextureNames[i] != string.Empty) {
                if (i == 0) {
                    m_LowQualityTexturedMaterials[i].mainTexture = Resources.Load(m_HighQualityTextureNames[i]) as Texture;
                }
                else {
                    for (int j = i - 1; j >= 0; j--) {
                        if (m_HighQualityTextureNames[j] == m_HighQualityTextureNames[i]) {
                            m_LowQualityTexturedMaterials[i].mainTexture = m_LowQualityTexturedMaterials[j].mainTexture;
                            equalityUsed = true;
                            break;
                        }
                    }
                    if (!equalityUsed) {
                        m_LowQualityTexturedMaterials[i].mainTexture = Resources.Load(m_HighQualityTextureNames[i]) as Texture;
                    }
                }
            }
        }
        GarbageCollect();
    }

    /// <summary>
    /// Unloads assets nothing references any more, then forces a managed garbage collection. It is
    /// called after texture swaps and after the splash is hidden.
    /// </summary>
    void GarbageCollect() {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Waits _SplashWaitingTime seconds (3 unless changed) before hiding the splash. Marking it
    /// shown then makes Update take the hide branch from now on.
    /// </summary>
    IEnumerator CloseSplash() {
        yield return new WaitForSeconds(_SplashWaitingTime);
        m_CorvusSplash.SetActive(false);
        GlobalVariables.m_WasSplashShowed = true;
        GarbageCollect();
    }

    public void RequestProductData() {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
        }
    }

    /// <summary>
    /// Queries the Google Play inventory for m_ProductIdentifiers; on any other platform it does
    /// nothing.
    /// </summary>
    public void RequestQueryInventory() {
        if (Application.platform == RuntimePlatform.Android) {
            GoogleIAB.queryInventory(m_ProductIdentifiers);
        }
    }


    public void OnApplicationPause(bool isPause) {
        // Going to the background sets the pause flag and saves. Returning clears the flag and
        // calls DataManager.DeleteSavedDataFour.
        if (isPause) {
            GlobalVariables.m_AppWillGoPause = true;
            DataManager.Save();
        }
        else {
            GlobalVariables.m_AppWillGoPause = false;
            DataManager.DeleteSavedDataFour();
        }
    }
}
