/*
 * Persists the game's player progress, settings, statistics, achievements and in-app purchase
 * counts to binary files under the application path, and restores them into GlobalVariables at
 * startup. Each file type has a matching trio of methods: a Migration method that copies global
 * state into a serializable object, a CreateHash method that derives a Base64 MD5 digest stored in
 * the object's banaayakyapma field, and a Load method that deserializes, recomputes the digest and
 * accepts the data only on an exact match. Load runs the purchase counts first, then prefers the
 * SavedDataFour snapshot, falls back to SavedData, and from there to the SavedDataOne and
 * SavedDataTwo pair. A file that fails to open, deserialize or verify is deleted, so the next load
 * starts from the next fallback.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using UnityEngine;

/// <summary>
/// Static holder of file paths, keys and load flags shared by every save and load method; it has no
/// instance state, so all callers see the same flags and paths.
/// </summary>
public static class DataManager
{
    /// <summary>
    /// Set true only after SavedData.ixlabex has been deserialized and its digest matched; it stays
    /// false when LoadSavedData falls back to the One and Two files.
    /// </summary>
    public static bool m_SavedDataLoaded = false;
    /// <summary>
    /// Set true only after SavedDataOne passes its digest check inside LoadSavedDataOne; a failed
    /// load leaves it unchanged.
    /// </summary>
    public static bool m_SavedDataOneLoaded = false;

    /// <summary>
    /// Read once during static initialization, so the file paths below keep whatever
    /// GlobalVariables.m_ApplicationPath held at that moment; later changes to that path are not
    /// seen.
    /// </summary>
    public static string m_FilePath = GlobalVariables.m_ApplicationPath;
    /// <summary>
    /// Static field initializers run in textual order, so m_FilePath must stay declared above these
    /// Concat lines or they would be built from a null base.
    /// </summary>
    public static string m_FilePathForSavedDataOne = string.Concat(m_FilePath, "/SavedDataOne.ixlabex");
    public static string m_FilePathForSavedDataTwo = string.Concat(m_FilePath, "/SavedDataTwo.ixlabex");
    public static string m_FilePathForSavedDataThree = string.Concat(m_FilePath, "/SavedDataThree.ixlabex");
    public static string m_FilePathForSavedDataFour = string.Concat(m_FilePath, "/SavedDataFour.ixlabex");
    /// <summary>
    /// The combined file that holds settings, inventory, player stats, statistics and achievements
    /// together; Save writes it and Load reads it when no SavedDataFour snapshot exists.
    /// </summary>
    public static string m_FilePathForSavedData = string.Concat(m_FilePath, "/SavedData.ixlabex");

    /// <summary>
    /// Prefix of every digest input for the SavedData, One, Two and Four files; changing it makes
    /// every existing file of those types fail its check and get deleted on the next load.
    /// </summary>
    public static string m_SecretKey = "SECRET_KEY_PLACEHOLDER";
    /// <summary>
    /// Used only for the SavedDataThree digest, so purchase-count files verify independently of the
    /// key used for the other saves.
    /// </summary>
    public static string m_SecretKeyForPurchasing = "PURCHASING_SECRET_KEY_PLACEHOLDER";

    /// <summary>
    /// Entry point for writing progress; it chooses between the full SavedData file and the
    /// SavedDataFour snapshot, and writes nothing when neither flag is set.
    /// </summary>
    public static void Save()
    {
        // m_CanSave acts as a one-shot permit: the full save happens at most once per time some
        // other code sets this flag back to true.
        if (GlobalVariables.m_CanSave)
        {
            // Cleared before writing, so a second Save call made before the flag is raised again
            // will not write SavedData a second time.
            GlobalVariables.m_CanSave = false;
            SaveTheSavedData();
        }
        else
        {
            // When no full save is permitted, a pending pause still gets its data written, but
            // into the separate SavedDataFour file, which Load consumes and deletes on the next
            // start.
            if (GlobalVariables.m_AppWillGoPause)
            {
                SaveTheSavedDataFour();
            }
        }
    }

    /// <summary>
    /// Startup restore; it must run before any code reads GlobalVariables.m_AllData or
    /// m_PurchasedItemCounts, since it replaces the AllData instance and rebuilds the purchase
    /// array.
    /// </summary>
    public static void Load()
    {
        // DataThree
        if (!File.Exists(m_FilePathForSavedDataThree))
        {
            // With no SavedDataThree file the counts are seeded from PlayerPrefs, then written out
            // so the next start finds a file to verify.
            CreateInitialPurchasedItemCounts();
            SaveTheSavedDataThree();
        }
        else
        {
            // Seeded from PlayerPrefs first so that the array exists even before the file is read;
            // on a verified load the file's array replaces it, and on a failed load
            // LoadSaveDataThree reseeds and rewrites.
            CreateInitialPurchasedItemCounts();
            LoadSaveDataThree();
        }

        // A fresh AllData is created before any migration because every MigrationThe... method
        // writes into GlobalVariables.m_AllData's nested members and would otherwise fill whatever
        // instance was there before.
        GlobalVariables.m_AllData = new AllData();

        // A SavedDataFour file takes priority over SavedData; if it fails verification,
        // LoadSavedDataFour itself falls back to LoadSavedData, and that in turn to One and Two.
        if (File.Exists(m_FilePathForSavedDataFour))
        {
            LoadSavedDataFour();
        }
        else
        {
            LoadSavedData();
        }

        // Runs after either branch, so the snapshot is read at most once: a later start without a
        // new pause-time save goes back to SavedData.
        DeleteSavedDataFour();

        // Called last so that AllData can work from the fully migrated values rather than the
        // defaults from its constructor.
        GlobalVariables.m_AllData.Initialize();
    }

    /// <summary>
    /// Reads SavedData.ixlabex and copies it into AllData only when the stored digest equals a
    /// freshly computed one; any exception, including a missing file, leads to the One and Two
    /// fallback.
    /// </summary>
    public static void LoadSavedData()
    {
        try
        {
            // FileMode.Open throws when the file does not exist, so a device that has never
            // written SavedData goes straight to the catch block and loads from the older files.
            Stream stream = File.Open(m_FilePathForSavedData, FileMode.Open);
            // The same binder type is set here and in SaveTheSavedData, so reading and writing use
            // the same type resolution.
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            SavedData currentSavedData = (SavedData)bf.Deserialize(stream);
            stream.Close();

            // The digest is recomputed from the deserialized fields plus the secret key and this
            // device's identifier, so a file written on another device or edited by hand yields a
            // different string and is rejected.
            if (currentSavedData.banaayakyapma == CreateHashForSavedData(currentSavedData))
            {
                MigrationTheSdToAllData(currentSavedData);
            }
            else
            {
                // Thrown on purpose so the mismatch takes the same path as a read error: log,
                // delete the file, load from One and Two.
                throw new UnityException("SavedData-File has been changed externaly");
            }
            // Reached only after a successful migration, since both the throw above and any
            // exception inside the migration skip this line.
            m_SavedDataLoaded = true;
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Load SavedData: " + ex.ToString());
            // The unreadable or rejected file is removed so the next Load does not try it again;
            // the next SaveTheSavedData recreates it from current state.
            if (File.Exists(m_FilePathForSavedData))
            {
                File.Delete(m_FilePathForSavedData);
            }

            // One supplies settings, inventory and player stats and Two supplies statistics and
            // achievements; each handles its own failure, so one can succeed while the other is
            // deleted.
            LoadSavedDataOne();
            LoadSavedDataTwo();
        }
    }

    /// <summary>
    /// Builds a SavedData from the current globals, stamps it with its digest and writes it;
    /// exceptions are only logged, so callers get no signal of failure.
    /// </summary>
    public static void SaveTheSavedData()
    {
        try
        {
            // Migration must finish before hashing, because the digest is read from the fields of
            // this object, not from GlobalVariables.
            SavedData currentSavedData = MigrationToSavedData();
            // banaayakyapma is not part of the digest input, so it can be set last without
            // changing the value it stores.
            currentSavedData.banaayakyapma = CreateHashForSavedData(currentSavedData);

            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            // The destination path is the combined file that LoadSavedData later opens with
            // FileMode.Open.
            Stream stream = File.Open(m_FilePathForSavedData, FileMode.OpenOrCreate);
            bf.Serialize(stream, currentSavedData);
            stream.Close();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Saving DataOne : " + ex.ToString());
        }
    }

    /// <summary>
    /// Builds one long string from the secret key, the device identifier and a fixed sequence of
    /// SavedData fields, encodes it as UTF-8, hashes it with MD5 and returns the 16-byte result as
    /// Base64 (24 characters). The same order must be kept for save and load; inserting, removing
    /// or reordering an append changes the digest of every existing file, which then fails
    /// verification and is deleted.
    /// </summary>
    private static string CreateHashForSavedData(SavedData sd)
    {
        using (MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider())
        {
            // Starting from the key means the digest depends on both key and data; two devices
            // with identical data still get different digests because of the next line.
            String PublicKey = m_SecretKey;
            // The device identifier ties each file to the device that wrote it; copying the file
            // elsewhere makes the recomputed digest differ.
            PublicKey += UnityEngine.SystemInfo.deviceUniqueIdentifier;

            // Array elements are appended one after another with no separator, so an array {3, 0,
            // 5} contributes the text "305".
            for (int i = 0; i < sd.efsunlubebe.Length; i++)
            {
                PublicKey += sd.efsunlubebe[i];
            }

            for (int i = 0; i < sd.cizerimbak.Length; i++)
            {
                PublicKey += sd.cizerimbak[i];
            }

            // Each array is followed by its matching index field (cizerimbaki after cizerimbak,
            // and so on), except sarapci, which has no index appended.
            PublicKey += sd.cizerimbaki;

            for (int i = 0; i < sd.bizgiderizormana.Length; i++)
            {
                PublicKey += sd.bizgiderizormana[i];
            }
            PublicKey += sd.bizgiderizormanai;

            for (int i = 0; i < sd.kafaniyararim.Length; i++)
            {
                PublicKey += sd.kafaniyararim[i];
            }

            PublicKey += sd.kafaniyararimi;

            for (int i = 0; i < sd.gocuk.Length; i++)
            {
                PublicKey += sd.gocuk[i];
            }
            PublicKey += sd.gocuki;

            for (int i = 0; i < sd.goturgec.Length; i++)
            {
                PublicKey += sd.goturgec[i];
            }
            PublicKey += sd.goturgeci;

            for (int i = 0; i < sd.goturgecgocuk.Length; i++)
            {
                PublicKey += sd.goturgecgocuk[i];
            }
            PublicKey += sd.goturgecgocuki;

            for (int i = 0; i < sd.sarapci.Length; i++)
            {
                PublicKey += sd.sarapci[i];
            }

            // From here only single values are appended, in the order kackuruslukadamsin,
            // endegerlitas, the current-item bytes, then neyaptinbakalim, kacbasamak and the three
            // stat values.
            PublicKey += sd.kackuruslukadamsin;
            PublicKey += sd.endegerlitas;

            PublicKey += sd.kcizerimbak;
            PublicKey += sd.kbizgiderizormana;
            PublicKey += sd.kkafaniyararim;
            PublicKey += sd.ktas;
            PublicKey += sd.kgocuk;
            PublicKey += sd.kgoturgec;
            PublicKey += sd.kgoturgecgocuk;
            PublicKey += sd.kefsunlubebe;

            PublicKey += sd.neyaptinbakalim;
            PublicKey += sd.kacbasamak;

            PublicKey += sd.guclu;
            PublicKey += sd.saglikli;
            PublicKey += sd.efsunlu;

            // UTF-8 turns the concatenated text into the byte input MD5 needs; since the appended
            // values are numbers and the key and device ID are fixed for a device, the same data
            // always gives the same bytes.
            UTF8Encoding byteConv = new UTF8Encoding();
            byte[] plainTextBytes = byteConv.GetBytes(PublicKey);

            // ComputeHash returns 16 bytes; Base64 turns them into a 24-character string that can
            // be stored in banaayakyapma and compared with string equality.
            byte[] hashBytes = csp.ComputeHash(plainTextBytes);
            string hashString = System.Convert.ToBase64String(hashBytes);

            return hashString;
        }
    }

    /// <summary>
    /// Copies a verified SavedData into GlobalVariables.m_AllData and a few GlobalVariables fields;
    /// it is the inverse of MigrationToSavedData and its field pairs must stay aligned with that
    /// method.
    /// </summary>
    private static void MigrationTheSdToAllData(SavedData sd)
    {
        GlobalVariables.m_AllData.m_SensitivityValue = sd.sensitivity;
        GlobalVariables.m_AllData.m_MusicVolume = sd.music;
        GlobalVariables.m_AllData.m_SoundEffectVolume = sd.sound;
        GlobalVariables.m_AllData.m_Tutorial = sd.tutorial;
        GlobalVariables.m_AllData.m_ReverseAxis = sd.reverseaxis;
        GlobalVariables.m_AllData.m_RoadAssist = sd.roadassist;

        // The bound is the count of SpellTypes names minus one: with five names, indices 0 to 3
        // are copied and the last name gets no level from the file.
        for (int i = 0; i < Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1; i++)
        {
            GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel = sd.efsunlubebe[i];
        }

        // The inventory arrays are assigned directly, so after loading, the inventory holds the
        // same array instances that were deserialized into sd.
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords = sd.cizerimbak;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex = sd.cizerimbaki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes = sd.bizgiderizormana;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex = sd.bizgiderizormanai;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors = sd.gocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex = sd.gocuki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought = sd.kurkaldim;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses = sd.goturgec;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex = sd.goturgeci;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors = sd.goturgecgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex = sd.goturgecgocuki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows = sd.kafaniyararim;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex = sd.kafaniyararimi;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions = sd.sarapci;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems = sd.muhtelif;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins = sd.kackuruslukadamsin;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems = sd.endegerlitas;
        // Enum values are stored as bytes; a stored 2 becomes the WeaponTypes member whose
        // underlying value is 2, whether or not such a member is declared.
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType = (GlobalVariables.WeaponTypes)sd.kelimdenevar;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType = (GlobalVariables.WeaponTypes)sd.kmakine;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword = (GlobalVariables.SwordTypes)sd.kcizerimbak;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe = (GlobalVariables.AxeTypes)sd.kbizgiderizormana;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow = (GlobalVariables.BowTypes)sd.kkafaniyararim;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = (GlobalVariables.MiscItemTypes)sd.ktas;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor = (GlobalVariables.ArmorTypes)sd.kgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing = sd.kkurk;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse = (GlobalVariables.HorseTypes)sd.kgoturgec;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor = (GlobalVariables.HorseArmorTypes)sd.kgoturgecgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell = (GlobalVariables.SpellTypes)sd.kefsunlubebe;
        GlobalVariables.m_AllData.m_PlayerData.m_Score = sd.neyaptinbakalim;
        GlobalVariables.m_AllData.m_PlayerData.m_Level = sd.kacbasamak;
        GlobalVariables.m_AllData.m_PlayerData.m_Strength = sd.guclu;
        GlobalVariables.m_AllData.m_PlayerData.m_Health = sd.saglikli;
        GlobalVariables.m_AllData.m_PlayerData.m_Magic = sd.efsunlu;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies = sd.les;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFire = sd.yaktim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByTrap = sd.tuzakladim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillBySword = sd.kestim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByAxe = sd.baltaladim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByBow = sd.kafasiniyardim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFireMass = sd.buyuluyaktim;

        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByLightingHorseman = sd.simsekledim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalFrozenEnemy = sd.dondurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead = sd.kelle;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxBeheadInOneRun = sd.encokkelle;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxKillInOneRun = sd.encokbukadaroldurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxComboInOneRun = sd.encokarkaarkayaoldurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalMiss = sd.kacirdim;
        GlobalVariables.m_AllData.m_StatisticData.m_AvarageKillRate = sd.ortalamaoran;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxKillRate = sd.enfazlaoran;
        GlobalVariables.m_AllData.m_StatisticData.m_SessionCount = sd.nekadaroynadim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance = sd.kostum;

        GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun = sd.encokbukadarkostum;
        GlobalVariables.m_AllData.m_StatisticData.m_FellIntoTrap = sd.tuzagadustum;
        GlobalVariables.m_AllData.m_StatisticData.m_FellIntoFire = sd.yandim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell = sd.buyuattim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalScore = sd.toplampuan;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxScoreInOneRun = sd.encokpuan;

        // These device-check and posting-time values live on GlobalVariables rather than AllData,
        // so they survive replacement of m_AllData in Load.
        GlobalVariables.m_WasFPSChecked = sd.makinedandikmi;
        GlobalVariables.m_IsLowFPS = sd.makinedandik;
        GlobalVariables.m_IsNormalFPS = sd.makinenormal;
        GlobalVariables.m_InSufficientRam = sd.yetersiz;
        GlobalVariables.m_LastFacebookPostTime = sd.fbileti;
        GlobalVariables.m_LastTwitterPostTime = sd.twileti;

        // The loop runs over the saved hedef length, so m_AllAchievements must have at least that
        // many entries or the assignment throws and LoadSavedData falls back to One and Two.
        for (int i = 0; i < sd.hedef.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[i].m_State = (GlobalVariables.AchievementStates)sd.hedef[i];
        }

        // Cleared before refilling so the set holds only the active entries from the file, not any
        // put in place when AllData was constructed.
        GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet.Clear();
        for (int i = 0; i < sd.guncelhedef.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i] = sd.guncelhedef[i];
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet.Add(sd.guncelhedef[i]);
        }
        // Start values are copied by position, index i matching the active achievement at index i
        // in the loop above.
        for (int i = 0; i < sd.guncelhedefbaslangic.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i] = sd.guncelhedefbaslangic[i];
        }
    }

    /// <summary>
    /// Snapshot of current global state into a new SavedData for writing; it fills the same fields
    /// MigrationTheSdToAllData reads back, and the new object's arrays must already be sized
    /// because several loops write into them by index.
    /// </summary>
    private static SavedData MigrationToSavedData()
    {
        SavedData SD = new SavedData();
        SD.sensitivity = GlobalVariables.m_AllData.m_SensitivityValue;
        SD.music = GlobalVariables.m_AllData.m_MusicVolume;
        SD.sound = GlobalVariables.m_AllData.m_SoundEffectVolume;
        SD.tutorial = GlobalVariables.m_AllData.m_Tutorial;
        SD.reverseaxis = GlobalVariables.m_AllData.m_ReverseAxis;
        SD.roadassist = GlobalVariables.m_AllData.m_RoadAssist;

        // Writes by index into SD.efsunlubebe, so the SavedData constructor must give that array
        // at least the count of SpellTypes names minus one elements.
        for (int i = 0; i < Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1; i++)
        {
            SD.efsunlubebe[i] = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel;
        }

        SD.cizerimbak = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords;
        SD.cizerimbaki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex;
        SD.bizgiderizormana = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes;
        SD.bizgiderizormanai = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex;
        SD.gocuk = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors;
        SD.gocuki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex;
        SD.kurkaldim = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought;
        SD.goturgec = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses;
        SD.goturgeci = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex;
        SD.goturgecgocuk = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors;
        SD.goturgecgocuki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex;
        SD.kafaniyararim = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows;
        SD.kafaniyararimi = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex;
        SD.sarapci = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions;
        SD.muhtelif = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems;
        SD.kackuruslukadamsin = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins;
        SD.endegerlitas = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems;
        // Each enum is narrowed to a byte, which keeps its value only while the underlying value
        // is between 0 and 255.
        SD.kelimdenevar = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType;
        SD.kmakine = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType;
        SD.kcizerimbak = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword;
        SD.kbizgiderizormana = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe;
        SD.kkafaniyararim = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow;
        SD.ktas = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow;
        SD.kgocuk = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor;
        SD.kkurk = GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing;
        SD.kgoturgec = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse;

        SD.kgoturgecgocuk = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor;
        SD.kefsunlubebe = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell;
        SD.neyaptinbakalim = GlobalVariables.m_AllData.m_PlayerData.m_Score;
        SD.kacbasamak = GlobalVariables.m_AllData.m_PlayerData.m_Level;
        SD.guclu = GlobalVariables.m_AllData.m_PlayerData.m_Strength;
        SD.saglikli = GlobalVariables.m_AllData.m_PlayerData.m_Health;
        SD.efsunlu = GlobalVariables.m_AllData.m_PlayerData.m_Magic;
        SD.les = GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies;
        SD.yaktim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFire;
        SD.tuzakladim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByTrap;
        SD.kestim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillBySword;
        SD.baltaladim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByAxe;
        SD.kafasiniyardim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByBow;
        SD.buyuluyaktim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFireMass;

        SD.simsekledim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByLightingHorseman;
        SD.dondurdum = GlobalVariables.m_AllData.m_StatisticData.m_TotalFrozenEnemy;
        SD.kelle = GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead;
        SD.encokkelle = GlobalVariables.m_AllData.m_StatisticData.m_MaxBeheadInOneRun;
        SD.encokbukadaroldurdum = GlobalVariables.m_AllData.m_StatisticData.m_MaxKillInOneRun;
        SD.encokarkaarkayaoldurdum = GlobalVariables.m_AllData.m_StatisticData.m_MaxComboInOneRun;
        SD.kacirdim = GlobalVariables.m_AllData.m_StatisticData.m_TotalMiss;
        SD.ortalamaoran = GlobalVariables.m_AllData.m_StatisticData.m_AvarageKillRate;
        SD.enfazlaoran = GlobalVariables.m_AllData.m_StatisticData.m_MaxKillRate;
        SD.nekadaroynadim = GlobalVariables.m_AllData.m_StatisticData.m_SessionCount;
        SD.kostum = GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance;

        SD.encokbukadarkostum = GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun;
        SD.tuzagadustum = GlobalVariables.m_AllData.m_StatisticData.m_FellIntoTrap;
        SD.yandim = GlobalVariables.m_AllData.m_StatisticData.m_FellIntoFire;
        SD.buyuattim = GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell;
        SD.toplampuan = GlobalVariables.m_AllData.m_StatisticData.m_TotalScore;
        SD.encokpuan = GlobalVariables.m_AllData.m_StatisticData.m_MaxScoreInOneRun;
        SD.makinedandikmi = GlobalVariables.m_WasFPSChecked; ;
        SD.makinedandik = GlobalVariables.m_IsLowFPS;
        SD.makinenormal = GlobalVariables.m_IsNormalFPS;
        SD.yetersiz = GlobalVariables.m_InSufficientRam;
        SD.fbileti = GlobalVariables.m_LastFacebookPostTime;
        SD.twileti = GlobalVariables.m_LastTwitterPostTime;

        // The loop length comes from SD.hedef, not from the achievement list, so the SavedData
        // array size decides how many achievement states are written.
        for (int i = 0; i < SD.hedef.Length; i++)
        {
            SD.hedef[i] = (byte)GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[i].m_State;
        }


        // Active achievements and their start values are copied by position, matching the two
        // loops in MigrationTheSdToAllData.
        for (int i = 0; i < SD.guncelhedef.Length; i++)
        {
            SD.guncelhedef[i] = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i];
        }
        for (int i = 0; i < SD.guncelhedefbaslangic.Length; i++)
        {
            SD.guncelhedefbaslangic[i] = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i];
        }

        return SD;
    }

    /// <summary>
    /// Reads the settings, inventory and player-stat file used when SavedData is missing or
    /// rejected; on success AllData gets those values and m_SavedDataOneLoaded becomes true.
    /// </summary>
    public static void LoadSavedDataOne()
    {
        try
        {

            Stream stream = File.Open(m_FilePathForSavedDataOne, FileMode.Open);
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            SavedDataOne currentSavedDataOne = (SavedDataOne)bf.Deserialize(stream);
            stream.Close();

            // Uses the One-specific digest, which appends the same field sequence as the SavedData
            // digest for the shared fields.
            if (currentSavedDataOne.banaayakyapma == CreateHashForSavedDataOne(currentSavedDataOne))
            {
                MigrationTheSdoToAllData(currentSavedDataOne);
            }
            else
            {
                throw new UnityException("SavedDataOne-File has been changed externaly");
            }
            // Placed after the migration so the flag means the values are already in AllData.
            m_SavedDataOneLoaded = true;
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Load DataOne : " + ex.ToString());
            if (File.Exists(m_FilePathForSavedDataOne))
            {
                File.Delete(m_FilePathForSavedDataOne);
            }
            // Raised on any failure here, including a missing file, so other code can see that the
            // purchase-related inventory did not come from this file.
            GlobalVariables.m_IsReclaimPurchasedItems = true;
        }
    }

    /// <summary>
    /// Writes the settings, inventory and player-stat subset to SavedDataOne.ixlabex;
    /// FileMode.Create replaces any existing file with the new content.
    /// </summary>
    public static void SaveTheSavedDataOne()
    {
        try
        {
            SavedDataOne currentSavedDataOne = MigrationToSavedDataOne();
            currentSavedDataOne.banaayakyapma = CreateHashForSavedDataOne(currentSavedDataOne);
            
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            // Create truncates an existing file, so the written length always matches the new
            // serialized object.
            Stream stream = File.Open(m_FilePathForSavedDataOne, FileMode.Create);
            bf.Serialize(stream, currentSavedDataOne);
            stream.Close();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Saving DataOne : " + ex.ToString());
        }
    }

    /// <summary>
    /// Same copy from globals as the first half of MigrationToSavedData, limited to settings,
    /// spells, inventory and player stats; it must stay aligned with MigrationTheSdoToAllData.
    /// </summary>
    private static SavedDataOne MigrationToSavedDataOne()
    {
        SavedDataOne SDO = new SavedDataOne();
        SDO.sensitivity = GlobalVariables.m_AllData.m_SensitivityValue;
        SDO.music = GlobalVariables.m_AllData.m_MusicVolume;
        SDO.sound = GlobalVariables.m_AllData.m_SoundEffectVolume;
        SDO.tutorial = GlobalVariables.m_AllData.m_Tutorial;
        SDO.reverseaxis = GlobalVariables.m_AllData.m_ReverseAxis;
        SDO.roadassist = GlobalVariables.m_AllData.m_RoadAssist;

        for (int i = 0; i < Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1; i++)
        {
            SDO.efsunlubebe[i] = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel;
        }

        SDO.cizerimbak = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords;
        SDO.cizerimbaki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex;
        SDO.bizgiderizormana = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes;
        SDO.bizgiderizormanai = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex;
        SDO.gocuk = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors;
        SDO.gocuki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex;
        SDO.kurkaldim = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought;
        SDO.goturgec = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses;
        SDO.goturgeci = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex;
        SDO.goturgecgocuk = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors;
        SDO.goturgecgocuki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex;
        SDO.kafaniyararim = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows;
        SDO.kafaniyararimi = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex;
        SDO.sarapci = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions;
        SDO.muhtelif = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems;
        SDO.kackuruslukadamsin = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins;
        SDO.endegerlitas = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems;
        SDO.kelimdenevar = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType;
        SDO.kmakine = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType;
        SDO.kcizerimbak = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword;
        SDO.kbizgiderizormana = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe;
        SDO.kkafaniyararim = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow;
        SDO.ktas = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow;
        SDO.kgocuk = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor;
        SDO.kkurk = GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing;
        SDO.kgoturgec = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse;
        SDO.kgoturgecgocuk = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor;
        SDO.kefsunlubebe = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell;
        SDO.neyaptinbakalim = GlobalVariables.m_AllData.m_PlayerData.m_Score;
        SDO.kacbasamak = GlobalVariables.m_AllData.m_PlayerData.m_Level;
        SDO.guclu = GlobalVariables.m_AllData.m_PlayerData.m_Strength;
        SDO.saglikli = GlobalVariables.m_AllData.m_PlayerData.m_Health;
        SDO.efsunlu = GlobalVariables.m_AllData.m_PlayerData.m_Magic;

        return SDO;
    }

    /// <summary>
    /// Restores only settings, spell levels, inventory and player stats; statistics and
    /// achievements come from LoadSavedDataTwo, which LoadSavedData calls right after this.
    /// </summary>
    private static void MigrationTheSdoToAllData(SavedDataOne sdo)
    {
        GlobalVariables.m_AllData.m_SensitivityValue = sdo.sensitivity;
        GlobalVariables.m_AllData.m_MusicVolume = sdo.music;
        GlobalVariables.m_AllData.m_SoundEffectVolume = sdo.sound;
        GlobalVariables.m_AllData.m_Tutorial = sdo.tutorial;
        GlobalVariables.m_AllData.m_ReverseAxis = sdo.reverseaxis;
        GlobalVariables.m_AllData.m_RoadAssist = sdo.roadassist;

        for (int i = 0; i < Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1; i++)
        {
            GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel = sdo.efsunlubebe[i];
        }

        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords = sdo.cizerimbak;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex = sdo.cizerimbaki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes = sdo.bizgiderizormana;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex = sdo.bizgiderizormanai;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors = sdo.gocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex = sdo.gocuki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought = sdo.kurkaldim;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses = sdo.goturgec;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex = sdo.goturgeci;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors = sdo.goturgecgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex = sdo.goturgecgocuki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows = sdo.kafaniyararim;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex = sdo.kafaniyararimi;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions = sdo.sarapci;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems = sdo.muhtelif;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins = sdo.kackuruslukadamsin;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems = sdo.endegerlitas;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType = (GlobalVariables.WeaponTypes)sdo.kelimdenevar;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType = (GlobalVariables.WeaponTypes)sdo.kmakine;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword = (GlobalVariables.SwordTypes)sdo.kcizerimbak;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe = (GlobalVariables.AxeTypes)sdo.kbizgiderizormana;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow = (GlobalVariables.BowTypes)sdo.kkafaniyararim;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = (GlobalVariables.MiscItemTypes)sdo.ktas;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor = (GlobalVariables.ArmorTypes)sdo.kgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing = sdo.kkurk;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse = (GlobalVariables.HorseTypes)sdo.kgoturgec;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor = (GlobalVariables.HorseArmorTypes)sdo.kgoturgecgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell = (GlobalVariables.SpellTypes)sdo.kefsunlubebe;
        GlobalVariables.m_AllData.m_PlayerData.m_Score = sdo.neyaptinbakalim;
        GlobalVariables.m_AllData.m_PlayerData.m_Level = sdo.kacbasamak;
        GlobalVariables.m_AllData.m_PlayerData.m_Strength = sdo.guclu;
        GlobalVariables.m_AllData.m_PlayerData.m_Health = sdo.saglikli;
        GlobalVariables.m_AllData.m_PlayerData.m_Magic = sdo.efsunlu;
    }

    /// <summary>
    /// Digest for SavedDataOne built from the same key, device identifier and field order as
    /// CreateHashForSavedData, so the two functions must change together if the shared fields
    /// change.
    /// </summary>
    private static string CreateHashForSavedDataOne(SavedDataOne sdo)
    {
        using (MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider())
        {
            // Uses m_SecretKey, the same prefix as the SavedData, Two and Four digests.
            String PublicKey = m_SecretKey;
            PublicKey += UnityEngine.SystemInfo.deviceUniqueIdentifier;

            for (int i = 0; i < sdo.efsunlubebe.Length; i++)
            {
                PublicKey += sdo.efsunlubebe[i];
            }

            for (int i = 0; i < sdo.cizerimbak.Length; i++)
            {
                PublicKey += sdo.cizerimbak[i];
            }

            PublicKey += sdo.cizerimbaki;

            for (int i = 0; i < sdo.bizgiderizormana.Length; i++)
            {
                PublicKey += sdo.bizgiderizormana[i];
            }
            PublicKey += sdo.bizgiderizormanai;

            for (int i = 0; i < sdo.kafaniyararim.Length; i++)
            {
                PublicKey += sdo.kafaniyararim[i];
            }

            PublicKey += sdo.kafaniyararimi;

            for (int i = 0; i < sdo.gocuk.Length; i++)
            {
                PublicKey += sdo.gocuk[i];
            }
            PublicKey += sdo.gocuki;

            for (int i = 0; i < sdo.goturgec.Length; i++)
            {
                PublicKey += sdo.goturgec[i];
            }
            PublicKey += sdo.goturgeci;

            for (int i = 0; i < sdo.goturgecgocuk.Length; i++)
            {
                PublicKey += sdo.goturgecgocuk[i];
            }
            PublicKey += sdo.goturgecgocuki;

            for (int i = 0; i < sdo.sarapci.Length; i++)
            {
                PublicKey += sdo.sarapci[i];
            }

            PublicKey += sdo.kackuruslukadamsin;
            PublicKey += sdo.endegerlitas;

            PublicKey += sdo.kcizerimbak;
            PublicKey += sdo.kbizgiderizormana;
            PublicKey += sdo.kkafaniyararim;
            PublicKey += sdo.ktas;
            PublicKey += sdo.kgocuk;
            PublicKey += sdo.kgoturgec;
            PublicKey += sdo.kgoturgecgocuk;
            PublicKey += sdo.kefsunlubebe;

            PublicKey += sdo.neyaptinbakalim;
            PublicKey += sdo.kacbasamak;

            PublicKey += sdo.guclu;
            PublicKey += sdo.saglikli;
            PublicKey += sdo.efsunlu;

            UTF8Encoding byteConv = new UTF8Encoding();
            byte[] plainTextBytes = byteConv.GetBytes(PublicKey);

            byte[] hashBytes = csp.ComputeHash(plainTextBytes);
            string hashString = System.Convert.ToBase64String(hashBytes);

            return hashString;
        }
    }

    /// <summary>
    /// Writes the statistics and achievements subset to SavedDataTwo.ixlabex; errors are logged and
    /// nothing else is signaled.
    /// </summary>
    public static void SaveTheSavedDataTwo()
    {
        try
        {
            SavedDataTwo currentSavedDataTwo = MigrationToSavedDataTwo();
            currentSavedDataTwo.banaayakyapma = CreateHashForSavedDataTwo(currentSavedDataTwo);
            
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            Stream stream = File.Open(m_FilePathForSavedDataTwo, FileMode.Create);
            bf.Serialize(stream, currentSavedDataTwo);
            stream.Close();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Saving DataTwo : " + ex.ToString());
        }
    }

    /// <summary>
    /// Reads statistics, device flags and achievements from SavedDataTwo.ixlabex; unlike
    /// LoadSavedDataOne it sets no loaded flag on success.
    /// </summary>
    public static void LoadSavedDataTwo()
    {
        try
        {
            Stream stream = File.Open(m_FilePathForSavedDataTwo, FileMode.Open);
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            SavedDataTwo currentSavedDataTwo = (SavedDataTwo)bf.Deserialize(stream);
            stream.Close();

            if (currentSavedDataTwo.banaayakyapma == CreateHashForSavedDataTwo(currentSavedDataTwo))
            {
                MigrationTheSdtToAllData(currentSavedDataTwo);
            }
            else
            {
                throw new UnityException("SavedDataTwo-File has been changed externaly");
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("ExceptionWhen Load DataTwo : " + ex.ToString());
            // On any failure the PlayerPrefs entry keyed "99" is set to 0 before the file is
            // deleted.
            PlayerPrefs.SetInt("99", 0);
            if (File.Exists(m_FilePathForSavedDataTwo))
            {
                File.Delete(m_FilePathForSavedDataTwo);
            }
        }
    }

    /// <summary>
    /// Copies statistics, device-check flags, posting times and achievement data into a new
    /// SavedDataTwo; the arrays it writes by index must already be sized by the SavedDataTwo
    /// constructor.
    /// </summary>
    private static SavedDataTwo MigrationToSavedDataTwo()
    {
        SavedDataTwo SDT = new SavedDataTwo();
        SDT.les = GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies;
        SDT.yaktim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFire;
        SDT.tuzakladim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByTrap;
        SDT.kestim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillBySword;
        SDT.baltaladim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByAxe;
        SDT.kafasiniyardim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByBow;
        SDT.buyuluyaktim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFireMass;

        SDT.simsekledim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByLightingHorseman;
        SDT.dondurdum = GlobalVariables.m_AllData.m_StatisticData.m_TotalFrozenEnemy;
        SDT.kelle = GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead;
        SDT.encokkelle = GlobalVariables.m_AllData.m_StatisticData.m_MaxBeheadInOneRun;
        SDT.encokbukadaroldurdum = GlobalVariables.m_AllData.m_StatisticData.m_MaxKillInOneRun;
        SDT.encokarkaarkayaoldurdum = GlobalVariables.m_AllData.m_StatisticData.m_MaxComboInOneRun;
        SDT.kacirdim = GlobalVariables.m_AllData.m_StatisticData.m_TotalMiss;
        SDT.ortalamaoran = GlobalVariables.m_AllData.m_StatisticData.m_AvarageKillRate;
        SDT.enfazlaoran = GlobalVariables.m_AllData.m_StatisticData.m_MaxKillRate;
        SDT.nekadaroynadim = GlobalVariables.m_AllData.m_StatisticData.m_SessionCount;
        SDT.kostum = GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance;

        SDT.encokbukadarkostum = GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun;
        SDT.tuzagadustum = GlobalVariables.m_AllData.m_StatisticData.m_FellIntoTrap;
        SDT.yandim = GlobalVariables.m_AllData.m_StatisticData.m_FellIntoFire;
        SDT.buyuattim = GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell;
        SDT.toplampuan = GlobalVariables.m_AllData.m_StatisticData.m_TotalScore;
        SDT.encokpuan = GlobalVariables.m_AllData.m_StatisticData.m_MaxScoreInOneRun;
        SDT.makinedandikmi = GlobalVariables.m_WasFPSChecked; ;
        SDT.makinedandik = GlobalVariables.m_IsLowFPS;
        SDT.makinenormal = GlobalVariables.m_IsNormalFPS;
        SDT.yetersiz = GlobalVariables.m_InSufficientRam;
        SDT.fbileti = GlobalVariables.m_LastFacebookPostTime;
        SDT.twileti = GlobalVariables.m_LastTwitterPostTime;

        for (int i = 0; i < SDT.hedef.Length; i++)
        {
            SDT.hedef[i] = (byte)GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[i].m_State;
        }
        for (int i = 0; i < SDT.guncelhedef.Length; i++)
        {
            SDT.guncelhedef[i] = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i];
        }
        for (int i = 0; i < SDT.guncelhedefbaslangic.Length; i++)
        {
            SDT.guncelhedefbaslangic[i] = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i];
        }

        return SDT;
    }

    /// <summary>
    /// Inverse of MigrationToSavedDataTwo; it fills AllData's statistics and achievement data and
    /// the GlobalVariables device flags.
    /// </summary>
    private static void MigrationTheSdtToAllData(SavedDataTwo sdt)
    {
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies = sdt.les;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFire = sdt.yaktim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByTrap = sdt.tuzakladim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillBySword = sdt.kestim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByAxe = sdt.baltaladim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByBow = sdt.kafasiniyardim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFireMass = sdt.buyuluyaktim;

        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByLightingHorseman = sdt.simsekledim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalFrozenEnemy = sdt.dondurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead = sdt.kelle;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxBeheadInOneRun = sdt.encokkelle;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxKillInOneRun = sdt.encokbukadaroldurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxComboInOneRun = sdt.encokarkaarkayaoldurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalMiss = sdt.kacirdim;
        GlobalVariables.m_AllData.m_StatisticData.m_AvarageKillRate = sdt.ortalamaoran;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxKillRate = sdt.enfazlaoran;
        GlobalVariables.m_AllData.m_StatisticData.m_SessionCount = sdt.nekadaroynadim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance = sdt.kostum;

        GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun = sdt.encokbukadarkostum;
        GlobalVariables.m_AllData.m_StatisticData.m_FellIntoTrap = sdt.tuzagadustum;
        GlobalVariables.m_AllData.m_StatisticData.m_FellIntoFire = sdt.yandim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell = sdt.buyuattim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalScore = sdt.toplampuan;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxScoreInOneRun = sdt.encokpuan;

        GlobalVariables.m_WasFPSChecked = sdt.makinedandikmi;
        GlobalVariables.m_IsLowFPS = sdt.makinedandik;
        GlobalVariables.m_IsNormalFPS = sdt.makinenormal;
        GlobalVariables.m_InSufficientRam = sdt.yetersiz;
        GlobalVariables.m_LastFacebookPostTime = sdt.fbileti;
        GlobalVariables.m_LastTwitterPostTime = sdt.twileti;

        for (int i = 0; i < sdt.hedef.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[i].m_State = (GlobalVariables.AchievementStates)sdt.hedef[i];
        }

        // Cleared first so the set mirrors exactly the active achievements loaded in the loop
        // below.
        GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet.Clear();
        for (int i = 0; i < sdt.guncelhedef.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i] = sdt.guncelhedef[i];
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet.Add(sdt.guncelhedef[i]);
        }
        for (int i = 0; i < sdt.guncelhedefbaslangic.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i] = sdt.guncelhedefbaslangic[i];
        }
    }

    /// <summary>
    /// Digest for SavedDataTwo over the key, device identifier and a subset of statistics in a
    /// fixed order; values not appended here do not change the result.
    /// </summary>
    private static string CreateHashForSavedDataTwo(SavedDataTwo sdt)
    {
        using (MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider())
        {
            String PublicKey = m_SecretKey;
            PublicKey += UnityEngine.SystemInfo.deviceUniqueIdentifier;

            // les is indexed and has a Length, so it is appended element by element like the
            // arrays in the other digests.
            for (int i = 0; i < sdt.les.Length; i++)
            {
                PublicKey += sdt.les[i];
            }

            PublicKey += sdt.yaktim;
            PublicKey += sdt.tuzakladim;
            PublicKey += sdt.kestim;
            PublicKey += sdt.baltaladim;
            PublicKey += sdt.kafasiniyardim;
            PublicKey += sdt.buyuluyaktim;

            PublicKey += sdt.simsekledim;
            PublicKey += sdt.dondurdum;
            PublicKey += sdt.kelle;
            PublicKey += sdt.encokkelle;
            PublicKey += sdt.encokbukadaroldurdum;
            PublicKey += sdt.encokarkaarkayaoldurdum;
            PublicKey += sdt.kacirdim;

            PublicKey += sdt.kostum;

            PublicKey += sdt.encokbukadarkostum;
            PublicKey += sdt.tuzagadustum;
            PublicKey += sdt.yandim;

            // buyuattim is appended element by element at the end; any new field added to the
            // digest must be added in the same position for both save and load, since both call
            // this method.
            for (int i = 0; i < sdt.buyuattim.Length; i++)
            {
                PublicKey += sdt.buyuattim[i];
            }

            UTF8Encoding byteConv = new UTF8Encoding();
            byte[] plainTextBytes = byteConv.GetBytes(PublicKey);

            byte[] hashBytes = csp.ComputeHash(plainTextBytes);
            string hashString = System.Convert.ToBase64String(hashBytes);

            return hashString;
        }
    }

    /// <summary>
    /// Rebuilds m_PurchasedItemCounts from PlayerPrefs, one int per InAppItemType name, using the
    /// index as the key; absent keys become 0.
    /// </summary>
    private static void CreateInitialPurchasedItemCounts()
    {
        // A new array replaces any earlier one, so a caller holding the old reference keeps the
        // old values; its size follows the InAppItemType enum, for example four names give keys
        // "0" to "3".
        GlobalVariables.m_PurchasedItemCounts = new int[Enum.GetNames(typeof(GlobalVariables.InAppItemType)).Length];
        for (int i = 0; i < GlobalVariables.m_PurchasedItemCounts.Length; i++)
        {
            // The key is the index as text, the same key MigrationTheSdthToPurchasedItemCounts
            // writes, so the two stay in step.
            if (PlayerPrefs.HasKey(i.ToString()))
            {
                // Set if any single key exists, so one stored count is enough to mark the counts
                // as loaded even when the rest default to 0.
                GlobalVariables.m_PurchasedItemCountsLoaded = true;
                GlobalVariables.m_PurchasedItemCounts[i] = PlayerPrefs.GetInt(i.ToString());
            }
            else
            {
                GlobalVariables.m_PurchasedItemCounts[i] = 0;
            }
        }
    }

    /// <summary>
    /// Writes the purchase counts to SavedDataThree.ixlabex with their own digest; on failure it
    /// raises a retry flag instead of only logging.
    /// </summary>
    public static void SaveTheSavedDataThree()
    {
        try
        {
            SavedDataThree savedDataThree = MigrationToSavedDataThree();
            savedDataThree.banaayakyapma = CreateHashForSavedDataThree(savedDataThree);
            
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            // Create replaces an existing file, so a rewrite after a failed load leaves only the
            // fresh content.
            Stream stream = File.Open(m_FilePathForSavedDataThree, FileMode.Create);
            bf.Serialize(stream, savedDataThree);
            stream.Close();
        }
        catch (Exception ex)
        {
            // Set on any exception, including one from migration or hashing, for other code to act
            // on.
            GlobalVariables.m_IsDataThreeSavingRetry = true;
            UnityEngine.Debug.Log("Exception when Saving DataThree : " + ex.ToString());
        }
    }

    /// <summary>
    /// The counts array is stored as is, so the object shares the same array instance as
    /// GlobalVariables until it is serialized.
    /// </summary>
    private static SavedDataThree MigrationToSavedDataThree()
    {
        SavedDataThree SDTH = new SavedDataThree();
        SDTH.neleraldinla = GlobalVariables.m_PurchasedItemCounts;
        return SDTH;
    }

    /// <summary>
    /// Digest over the purchasing key, the device identifier and each purchase count in index
    /// order; a counts array {1, 0, 2} contributes "102" to the input.
    /// </summary>
    private static string CreateHashForSavedDataThree(SavedDataThree sdth)
    {
        using (MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider())
        {
            // A separate key from the other files, so editing this key affects only purchase-count
            // files.
            String PublicKey = m_SecretKeyForPurchasing;
            PublicKey += UnityEngine.SystemInfo.deviceUniqueIdentifier;

            for (int i = 0; i < sdth.neleraldinla.Length; i++)
            {
                PublicKey += sdth.neleraldinla[i];
            }

            UTF8Encoding byteConv = new UTF8Encoding();
            byte[] plainTextBytes = byteConv.GetBytes(PublicKey);

            byte[] hashBytes = csp.ComputeHash(plainTextBytes);
            string hashString = System.Convert.ToBase64String(hashBytes);

            return hashString;
        }
    }

    /// <summary>
    /// Loads and verifies purchase counts; on success they replace the PlayerPrefs-seeded array,
    /// and on any failure PlayerPrefs becomes the source and a new file is written from it.
    /// </summary>
    private static void LoadSaveDataThree()
    {
        try
        {
            Stream stream = File.Open(m_FilePathForSavedDataThree, FileMode.Open);
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            SavedDataThree savedDataThree = (SavedDataThree)bf.Deserialize(stream);
            stream.Close();

            // The comparison needs the device identifier and the purchasing key to match those
            // used when the file was written.
            if (savedDataThree.banaayakyapma == CreateHashForSavedDataThree(savedDataThree))
            {
                // Migration runs before the loaded flag is raised, so the flag means the counts
                // and PlayerPrefs already match the file.
                MigrationTheSdthToPurchasedItemCounts(savedDataThree);
                GlobalVariables.m_PurchasedItemCountsLoaded = true;
            }
            else
            {
                throw new UnityException("SavedDataThree-File has been changed externaly");
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception When Load DataThree : " + ex.ToString());
            if (File.Exists(m_FilePathForSavedDataThree))
            {
                File.Delete(m_FilePathForSavedDataThree);
            }
            // Reseeding from PlayerPrefs and saving immediately means a damaged file is replaced
            // on this same start, using the counts last written to PlayerPrefs.
            CreateInitialPurchasedItemCounts();
            SaveTheSavedDataThree();
        }
    }

    /// <summary>
    /// Takes the file's array as the live counts and mirrors each value into PlayerPrefs under its
    /// index, so both sources agree for the next failure fallback.
    /// </summary>
    private static void MigrationTheSdthToPurchasedItemCounts(SavedDataThree sdth)
    {
        GlobalVariables.m_PurchasedItemCounts = sdth.neleraldinla;
        for (int i = 0; i < GlobalVariables.m_PurchasedItemCounts.Length; i++)
        {
            // Loops over the length of the loaded array, not the InAppItemType count, so the
            // number of keys written follows the file.
            PlayerPrefs.SetInt(i.ToString(), sdth.neleraldinla[i]);
        }
    }

    /// <summary>
    /// Removes the pause-time snapshot if present; Load calls it after loading so that the snapshot
    /// is used at most once.
    /// </summary>
    public static void DeleteSavedDataFour()
    {
        if (File.Exists(m_FilePathForSavedDataFour))
        {
            File.Delete(m_FilePathForSavedDataFour);
        }
    }

    /// <summary>
    /// Reads the SavedDataFour snapshot, which holds the same full state as SavedData; on any
    /// failure it deletes the snapshot and loads SavedData instead.
    /// </summary>
    public static void LoadSavedDataFour()
    {
        try
        {
            Stream stream = File.Open(m_FilePathForSavedDataFour, FileMode.Open);
            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            SavedDataFour savedDataFour = (SavedDataFour)bf.Deserialize(stream);
            stream.Close();

            if (savedDataFour.banaayakyapma == CreateHashForSavedDataFour(savedDataFour))
            {
                // A verified snapshot is used in place of SavedData, so SavedData is not read at
                // all on this start.
                MigrationTheSdfToAllData(savedDataFour);
            }
            else
            {
                throw new UnityException("SavedDataFour-File has been changed externaly");
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Load DataFour : " + ex.ToString());
            if (File.Exists(m_FilePathForSavedDataFour))
            {
                File.Delete(m_FilePathForSavedDataFour);
            }
            // The fallback chain continues through LoadSavedData, which itself falls back to One
            // and Two, so a bad snapshot still ends with some data loaded when any older file
            // verifies.
            LoadSavedData();
        }
    }

    /// <summary>
    /// Writes the full state into SavedDataFour.ixlabex; Save calls it when a pause is expected and
    /// a full save is not permitted.
    /// </summary>
    public static void SaveTheSavedDataFour()
    {
        try
        {
            SavedDataFour currentSavedDataFour = MigrationToSavedDataFour();
            currentSavedDataFour.banaayakyapma = CreateHashForSavedDataFour(currentSavedDataFour);

            BinaryFormatter bf = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
            // Create replaces the previous snapshot, so only the latest pause-time state remains.
            Stream stream = File.Open(m_FilePathForSavedDataFour, FileMode.Create);
            bf.Serialize(stream, currentSavedDataFour);
            stream.Close();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Exception when Saving DataOne : " + ex.ToString());
        }
    }

    /// <summary>
    /// Field-for-field the same copy as MigrationToSavedData, targeting SavedDataFour; both must
    /// stay aligned with MigrationTheSdfToAllData.
    /// </summary>
    private static SavedDataFour MigrationToSavedDataFour()
    {
        SavedDataFour SDF = new SavedDataFour();
        SDF.sensitivity = GlobalVariables.m_AllData.m_SensitivityValue;
        SDF.music = GlobalVariables.m_AllData.m_MusicVolume;
        SDF.sound = GlobalVariables.m_AllData.m_SoundEffectVolume;
        SDF.tutorial = GlobalVariables.m_AllData.m_Tutorial;
        SDF.reverseaxis = GlobalVariables.m_AllData.m_ReverseAxis;
        SDF.roadassist = GlobalVariables.m_AllData.m_RoadAssist;

        for (int i = 0; i < Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1; i++)
        {
            SDF.efsunlubebe[i] = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel;
        }

        SDF.cizerimbak = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords;
        SDF.cizerimbaki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex;
        SDF.bizgiderizormana = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes;
        SDF.bizgiderizormanai = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex;
        SDF.gocuk = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors;
        SDF.gocuki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex;
        SDF.kurkaldim = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought;
        SDF.goturgec = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses;
        SDF.goturgeci = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex;
        SDF.goturgecgocuk = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors;
        SDF.goturgecgocuki = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex;
        SDF.kafaniyararim = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows;
        SDF.kafaniyararimi = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex;
        SDF.sarapci = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions;
        SDF.muhtelif = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems;
        SDF.kackuruslukadamsin = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins;
        SDF.endegerlitas = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems;
        SDF.kelimdenevar = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType;
        SDF.kmakine = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType;
        SDF.kcizerimbak = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword;
        SDF.kbizgiderizormana = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe;
        SDF.kkafaniyararim = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow;
        SDF.ktas = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow;
        SDF.kgocuk = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor;
        SDF.kkurk = GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing;
        SDF.kgoturgec = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse;

        SDF.kgoturgecgocuk = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor;
        SDF.kefsunlubebe = (byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell;
        SDF.neyaptinbakalim = GlobalVariables.m_AllData.m_PlayerData.m_Score;
        SDF.kacbasamak = GlobalVariables.m_AllData.m_PlayerData.m_Level;
        SDF.guclu = GlobalVariables.m_AllData.m_PlayerData.m_Strength;
        SDF.saglikli = GlobalVariables.m_AllData.m_PlayerData.m_Health;
        SDF.efsunlu = GlobalVariables.m_AllData.m_PlayerData.m_Magic;
        SDF.les = GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies;
        SDF.yaktim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFire;
        SDF.tuzakladim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByTrap;
        SDF.kestim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillBySword;
        SDF.baltaladim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByAxe;
        SDF.kafasiniyardim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByBow;
        SDF.buyuluyaktim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFireMass;

        SDF.simsekledim = GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByLightingHorseman;
        SDF.dondurdum = GlobalVariables.m_AllData.m_StatisticData.m_TotalFrozenEnemy;
        SDF.kelle = GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead;
        SDF.encokkelle = GlobalVariables.m_AllData.m_StatisticData.m_MaxBeheadInOneRun;
        SDF.encokbukadaroldurdum = GlobalVariables.m_AllData.m_StatisticData.m_MaxKillInOneRun;
        SDF.encokarkaarkayaoldurdum = GlobalVariables.m_AllData.m_StatisticData.m_MaxComboInOneRun;
        SDF.kacirdim = GlobalVariables.m_AllData.m_StatisticData.m_TotalMiss;
        SDF.ortalamaoran = GlobalVariables.m_AllData.m_StatisticData.m_AvarageKillRate;
        SDF.enfazlaoran = GlobalVariables.m_AllData.m_StatisticData.m_MaxKillRate;
        SDF.nekadaroynadim = GlobalVariables.m_AllData.m_StatisticData.m_SessionCount;
        SDF.kostum = GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance;

        SDF.encokbukadarkostum = GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun;
        SDF.tuzagadustum = GlobalVariables.m_AllData.m_StatisticData.m_FellIntoTrap;
        SDF.yandim = GlobalVariables.m_AllData.m_StatisticData.m_FellIntoFire;
        SDF.buyuattim = GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell;
        SDF.toplampuan = GlobalVariables.m_AllData.m_StatisticData.m_TotalScore;
        SDF.encokpuan = GlobalVariables.m_AllData.m_StatisticData.m_MaxScoreInOneRun;
        SDF.makinedandikmi = GlobalVariables.m_WasFPSChecked; ;
        SDF.makinedandik = GlobalVariables.m_IsLowFPS;
        SDF.makinenormal = GlobalVariables.m_IsNormalFPS;
        SDF.yetersiz = GlobalVariables.m_InSufficientRam;
        SDF.fbileti = GlobalVariables.m_LastFacebookPostTime;
        SDF.twileti = GlobalVariables.m_LastTwitterPostTime;

        for (int i = 0; i < SDF.hedef.Length; i++)
        {
            SDF.hedef[i] = (byte)GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[i].m_State;
        }


        for (int i = 0; i < SDF.guncelhedef.Length; i++)
        {
            SDF.guncelhedef[i] = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i];
        }
        for (int i = 0; i < SDF.guncelhedefbaslangic.Length; i++)
        {
            SDF.guncelhedefbaslangic[i] = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i];
        }

        return SDF;
    }

    /// <summary>
    /// Restores a verified snapshot into AllData and GlobalVariables with the same assignments as
    /// MigrationTheSdToAllData, including direct assignment of the inventory arrays.
    /// </summary>
    private static void MigrationTheSdfToAllData(SavedDataFour sdf)
    {
        GlobalVariables.m_AllData.m_SensitivityValue = sdf.sensitivity;
        GlobalVariables.m_AllData.m_MusicVolume = sdf.music;
        GlobalVariables.m_AllData.m_SoundEffectVolume = sdf.sound;
        GlobalVariables.m_AllData.m_Tutorial = sdf.tutorial;
        GlobalVariables.m_AllData.m_ReverseAxis = sdf.reverseaxis;
        GlobalVariables.m_AllData.m_RoadAssist = sdf.roadassist;

        for (int i = 0; i < Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length - 1; i++)
        {
            GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel = sdf.efsunlubebe[i];
        }

        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords = sdf.cizerimbak;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxSwordIndex = sdf.cizerimbaki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes = sdf.bizgiderizormana;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxAxeIndex = sdf.bizgiderizormanai;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors = sdf.gocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex = sdf.gocuki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought = sdf.kurkaldim;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses = sdf.goturgec;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex = sdf.goturgeci;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors = sdf.goturgecgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex = sdf.goturgecgocuki;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows = sdf.kafaniyararim;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxBowIndex = sdf.kafaniyararimi;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions = sdf.sarapci;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems = sdf.muhtelif;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins = sdf.kackuruslukadamsin;
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems = sdf.endegerlitas;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType = (GlobalVariables.WeaponTypes)sdf.kelimdenevar;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType = (GlobalVariables.WeaponTypes)sdf.kmakine;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword = (GlobalVariables.SwordTypes)sdf.kcizerimbak;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe = (GlobalVariables.AxeTypes)sdf.kbizgiderizormana;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow = (GlobalVariables.BowTypes)sdf.kkafaniyararim;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = (GlobalVariables.MiscItemTypes)sdf.ktas;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor = (GlobalVariables.ArmorTypes)sdf.kgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing = sdf.kkurk;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse = (GlobalVariables.HorseTypes)sdf.kgoturgec;

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor = (GlobalVariables.HorseArmorTypes)sdf.kgoturgecgocuk;
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell = (GlobalVariables.SpellTypes)sdf.kefsunlubebe;
        GlobalVariables.m_AllData.m_PlayerData.m_Score = sdf.neyaptinbakalim;
        GlobalVariables.m_AllData.m_PlayerData.m_Level = sdf.kacbasamak;
        GlobalVariables.m_AllData.m_PlayerData.m_Strength = sdf.guclu;
        GlobalVariables.m_AllData.m_PlayerData.m_Health = sdf.saglikli;
        GlobalVariables.m_AllData.m_PlayerData.m_Magic = sdf.efsunlu;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies = sdf.les;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFire = sdf.yaktim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByTrap = sdf.tuzakladim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillBySword = sdf.kestim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByAxe = sdf.baltaladim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByBow = sdf.kafasiniyardim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByFireMass = sdf.buyuluyaktim;

        GlobalVariables.m_AllData.m_StatisticData.m_TotalKillByLightingHorseman = sdf.simsekledim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalFrozenEnemy = sdf.dondurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead = sdf.kelle;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxBeheadInOneRun = sdf.encokkelle;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxKillInOneRun = sdf.encokbukadaroldurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxComboInOneRun = sdf.encokarkaarkayaoldurdum;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalMiss = sdf.kacirdim;
        GlobalVariables.m_AllData.m_StatisticData.m_AvarageKillRate = sdf.ortalamaoran;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxKillRate = sdf.enfazlaoran;
        GlobalVariables.m_AllData.m_StatisticData.m_SessionCount = sdf.nekadaroynadim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance = sdf.kostum;

        GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun = sdf.encokbukadarkostum;
        GlobalVariables.m_AllData.m_StatisticData.m_FellIntoTrap = sdf.tuzagadustum;
        GlobalVariables.m_AllData.m_StatisticData.m_FellIntoFire = sdf.yandim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalUsedSpell = sdf.buyuattim;
        GlobalVariables.m_AllData.m_StatisticData.m_TotalScore = sdf.toplampuan;
        GlobalVariables.m_AllData.m_StatisticData.m_MaxScoreInOneRun = sdf.encokpuan;

        GlobalVariables.m_WasFPSChecked = sdf.makinedandikmi;
        GlobalVariables.m_IsLowFPS = sdf.makinedandik;
        GlobalVariables.m_IsNormalFPS = sdf.makinenormal;
        GlobalVariables.m_InSufficientRam = sdf.yetersiz;
        GlobalVariables.m_LastFacebookPostTime = sdf.fbileti;
        GlobalVariables.m_LastTwitterPostTime = sdf.twileti;

        for (int i = 0; i < sdf.hedef.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[i].m_State = (GlobalVariables.AchievementStates)sdf.hedef[i];
        }

        // Cleared before refilling so the set contains only the snapshot's active achievements.
        GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet.Clear();
        for (int i = 0; i < sdf.guncelhedef.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i] = sdf.guncelhedef[i];
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet.Add(sdf.guncelhedef[i]); ;
        }
        for (int i = 0; i < sdf.guncelhedefbaslangic.Length; i++)
        {
            GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i] = sdf.guncelhedefbaslangic[i];
        }
    }

    /// <summary>
    /// Digest for SavedDataFour using the same key, device identifier and field order as
    /// CreateHashForSavedData, so a snapshot verifies only with the matching sequence of appends
    /// and only on the device that wrote it.
    /// </summary>
    private static string CreateHashForSavedDataFour(SavedDataFour sdf)
    {
        using (MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider())
        {
            String PublicKey = m_SecretKey;
            PublicKey += UnityEngine.SystemInfo.deviceUniqueIdentifier;

            for (int i = 0; i < sdf.efsunlubebe.Length; i++)
            {
                PublicKey += sdf.efsunlubebe[i];
            }

            for (int i = 0; i < sdf.cizerimbak.Length; i++)
            {
                PublicKey += sdf.cizerimbak[i];
            }

            PublicKey += sdf.cizerimbaki;

            for (int i = 0; i < sdf.bizgiderizormana.Length; i++)
            {
                PublicKey += sdf.bizgiderizormana[i];
            }
            PublicKey += sdf.bizgiderizormanai;

            for (int i = 0; i < sdf.kafaniyararim.Length; i++)
            {
                PublicKey += sdf.kafaniyararim[i];
            }

            PublicKey += sdf.kafaniyararimi;

            for (int i = 0; i < sdf.gocuk.Length; i++)
            {
                PublicKey += sdf.gocuk[i];
            }
            PublicKey += sdf.gocuki;

            for (int i = 0; i < sdf.goturgec.Length; i++)
            {
                PublicKey += sdf.goturgec[i];
            }
            PublicKey += sdf.goturgeci;

            for (int i = 0; i < sdf.goturgecgocuk.Length; i++)
            {
                PublicKey += sdf.goturgecgocuk[i];
            }
            PublicKey += sdf.goturgecgocuki;

            for (int i = 0; i < sdf.sarapci.Length; i++)
            {
                PublicKey += sdf.sarapci[i];
            }

            PublicKey += sdf.kackuruslukadamsin;
            PublicKey += sdf.endegerlitas;

            PublicKey += sdf.kcizerimbak;
            PublicKey += sdf.kbizgiderizormana;
            PublicKey += sdf.kkafaniyararim;
            PublicKey += sdf.ktas;
            PublicKey += sdf.kgocuk;
            PublicKey += sdf.kgoturgec;
            PublicKey += sdf.kgoturgecgocuk;
            PublicKey += sdf.kefsunlubebe;

            PublicKey += sdf.neyaptinbakalim;
            PublicKey += sdf.kacbasamak;

            PublicKey += sdf.guclu;
            PublicKey += sdf.saglikli;
            PublicKey += sdf.efsunlu;

            UTF8Encoding byteConv = new UTF8Encoding();
            byte[] plainTextBytes = byteConv.GetBytes(PublicKey);

            byte[] hashBytes = csp.ComputeHash(plainTextBytes);
            string hashString = System.Convert.ToBase64String(hashBytes);

            return hashString;
        }
    }
}
