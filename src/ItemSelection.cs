/*
 * Builds the player's rider model from the selections stored in GlobalVariables. It instantiates
 * the selected horse-armor prefab and textures and tints the horse by armor and horse type. It
 * then places the selected armor prefab on the saddle, toggles fur, and instantiates weapons onto
 * nodes of the armor's RiderAnimationSetup according to the weapon type in use. Horse textures are
 * read from GlobalVariables.m_ItemSelection, while tail colours come from this instance. The order
 * horse, armor, weapons matters because each step parents onto nodes found in the previous one.
 */
using UnityEngine;

public class ItemSelection : MonoBehaviour 
{
    public Transform[] m_Armors;
    public Transform[] m_Swords;
    public Transform[] m_Axes;
    public Transform[] m_Bows;
    public Transform[] m_HorseArmors;

    /// <summary>
    /// Each texture array is indexed by the horse type cast to int, so it needs an entry for every
    /// horse type; m_HorseColors is indexed the same way.
    /// </summary>
    public Texture[] m_HorsesNoArmor;
    public Texture[] m_HorsesLeather;
    public Texture[] m_HorsesChain;
    public Texture[] m_HorsesPlate;
    public Texture[] m_HorsesFullPlate;
    public Color[] m_HorseColors;

    public RiderHorse m_RiderHorse;
    public RiderAnimationSetup m_RiderAnimationSetup;

    public Transform m_CreatedHorse;
    public Transform m_CreatedArmor;
    public Transform m_CreatedSword;
    public Transform m_CreatedAxe;
    public Transform m_CreatedBow;

    /// <summary>
    /// Nulls the prefab and texture arrays only; m_HorseColors and the created-object references
    /// are kept.
    /// </summary>
    public void Clear()
    {
        m_Armors = null;
        m_Swords = null;
        m_Axes = null;
        m_Bows = null;
        m_HorseArmors = null;

        m_HorsesNoArmor = null;
        m_HorsesLeather = null;
        m_HorsesChain = null;
        m_HorsesPlate = null;
        m_HorsesFullPlate = null;
    }

    /// <summary>
    /// The rider is built automatically only in the main menu; in other states CreateRider has to
    /// be called explicitly.
    /// </summary>
    public void Start()
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
        {
            CreateRider();   
        }
    }

    /// <summary>
    /// Only the previous horse is destroyed here; the armor and weapon references are simply
    /// overwritten by the new instances.
    /// </summary>
    public void CreateRider()
    {
        if (m_CreatedHorse != null)
        {
            Destroy(m_CreatedHorse.gameObject);
        }

        //Horse
        CreateHorse();

        //Armor
        m_CreatedArmor = (Instantiate(GlobalVariables.m_SelectedArmor.gameObject) as GameObject).transform;
       
        // The animation setup is taken from the new armor instance, and its ragdoll nodes are
        // fetched after parenting to the saddle.
        m_RiderAnimationSetup = m_CreatedArmor.GetComponent<RiderAnimationSetup>();

        m_CreatedArmor.parent = m_RiderHorse.m_Saddle;
        m_CreatedArmor.localPosition = Vector3.zero;
        m_CreatedArmor.localRotation = Quaternion.identity;

        m_RiderAnimationSetup.GetRagdollNodes();

        if (GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing)
        {
            m_RiderAnimationSetup.m_FurTransform.gameObject.SetActive(true);
        }
        else
        {
            m_RiderAnimationSetup.m_FurTransform.gameObject.SetActive(false);
        }
        //------------------------------------------

        //Weapons
        SetWeapons();
        //------------------------------------------
    }

    /// <summary>
    /// The texture is chosen by armor type first, then by horse type: PlateHorseArmor with a horse
    /// type of 2 uses m_HorsesPlate[2]. If the armor type matches no branch, the texture is left as
    /// it was. Setting sharedMaterial changes the material for every renderer that shares it.
    /// </summary>
    private void CreateHorse()
    {
        m_CreatedHorse = (Instantiate(GlobalVariables.m_SelectedHorseArmor.gameObject) as GameObject).transform;
        m_RiderHorse = m_CreatedHorse.GetComponent<RiderHorse>();

        if (GlobalVariables.m_SelectedHorseArmorData.m_ArmorType == GlobalVariables.HorseArmorTypes.Saddle)
        {
           m_RiderHorse.m_HorseRenderer.sharedMaterial.mainTexture = GlobalVariables.m_ItemSelection.m_HorsesNoArmor[(int)GlobalVariables.m_SelectedHorseData.m_HorseType];
        }
        else if (GlobalVariables.m_SelectedHorseArmorData.m_ArmorType == GlobalVariables.HorseArmorTypes.LeatherHorseArmor)
        {
            m_RiderHorse.m_HorseRenderer.sharedMaterial.mainTexture = GlobalVariables.m_ItemSelection.m_HorsesLeather[(int)GlobalVariables.m_SelectedHorseData.m_HorseType];
        }
        else if (GlobalVariables.m_SelectedHorseArmorData.m_ArmorType == GlobalVariables.HorseArmorTypes.ChainHorseArmor)
        {
            m_RiderHorse.m_HorseRenderer.sharedMaterial.mainTexture = GlobalVariables.m_ItemSelection.m_HorsesChain[(int)GlobalVariables.m_SelectedHorseData.m_HorseType];
        }
        else if (GlobalVariables.m_SelectedHorseArmorData.m_ArmorType == GlobalVariables.HorseArmorTypes.PlateHorseArmor)
        {
            m_RiderHorse.m_HorseRenderer.sharedMaterial.mainTexture = GlobalVariables.m_ItemSelection.m_HorsesPlate[(int)GlobalVariables.m_SelectedHorseData.m_HorseType];
        }
        else if (GlobalVariables.m_SelectedHorseArmorData.m_ArmorType == GlobalVariables.HorseArmorTypes.FullPlateHorseArmor)
        {
            m_RiderHorse.m_HorseRenderer.sharedMaterial.mainTexture = GlobalVariables.m_ItemSelection.m_HorsesFullPlate[(int)GlobalVariables.m_SelectedHorseData.m_HorseType];
        }

        // The tail colour is indexed by horse type as well, independent of the armor type.
        m_RiderHorse.m_TailTransparent.renderer.sharedMaterial.color = m_HorseColors[(int)GlobalVariables.m_SelectedHorseData.m_HorseType];

        m_RiderHorse.GetRagdollNodes();

        // In the main menu, placement is delegated to the scene's MainMenuRider; elsewhere the
        // horse is parked at (1000, 1000, 1000).
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
        {
            Object.FindObjectOfType<MainMenuRider>().SetRiderHorsePosition(m_CreatedHorse);
        }
        else
        {
            m_CreatedHorse.position = new Vector3(1000, 1000, 1000);
        }
    }

    /// <summary>
    /// The three checks are independent and test the weapon type in use. Sword or Axe puts that
    /// weapon in the right hand and the bow on its bow node. Bow puts the bow in the right hand and
    /// the melee weapon on the sword node: an axe if the melee type is Axe, otherwise a sword. Any
    /// other type creates no weapons. Every piece gets zero local position and rotation so its
    /// pivot sits on the node.
    /// </summary>
    private void SetWeapons()
    {
        //Sword and Axe and Bow
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Sword)
        {
            m_CreatedSword = (Instantiate(GlobalVariables.m_SelectedSword.gameObject) as GameObject).transform;
            m_CreatedSword.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RightHandNode;
            m_CreatedSword.localPosition = Vector3.zero;
            m_CreatedSword.localRotation = Quaternion.identity;

            m_CreatedBow = (Instantiate(GlobalVariables.m_SelectedBow.gameObject) as GameObject).transform;
            m_CreatedBow.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RiderBowNode;
            m_CreatedBow.localPosition = Vector3.zero;
            m_CreatedBow.localRotation = Quaternion.identity;
        }

        //Axe and Bow
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Axe)
        {
            m_CreatedAxe = (Instantiate(GlobalVariables.m_SelectedAxe.gameObject) as GameObject).transform;
            m_CreatedAxe.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RightHandNode;
            m_CreatedAxe.localPosition = Vector3.zero;
            m_CreatedAxe.localRotation = Quaternion.identity;

            m_CreatedBow = (Instantiate(GlobalVariables.m_SelectedBow.gameObject) as GameObject).transform;
            m_CreatedBow.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RiderBowNode;
            m_CreatedBow.localPosition = Vector3.zero;
            m_CreatedBow.localRotation = Quaternion.identity;
        }

        //Bow Sword And Bow Axe
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Bow)
        {
            m_CreatedBow = (Instantiate(GlobalVariables.m_SelectedBow.gameObject) as GameObject).transform;
            m_CreatedBow.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RightHandNode;
            m_CreatedBow.localPosition = Vector3.zero;
            m_CreatedBow.localRotation = Quaternion.identity;

            if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Axe)
            {
                m_CreatedAxe = (Instantiate(GlobalVariables.m_SelectedAxe.gameObject) as GameObject).transform;
                m_CreatedAxe.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RiderSwordNode;
                m_CreatedAxe.localPosition = Vector3.zero;
                m_CreatedAxe.localRotation = Quaternion.identity;
            }
            else
            {
                m_CreatedSword = (Instantiate(GlobalVariables.m_SelectedSword.gameObject) as GameObject).transform;
                m_CreatedSword.parent = m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RiderSwordNode;
                m_CreatedSword.localPosition = Vector3.zero;
                m_CreatedSword.localRotation = Quaternion.identity;
            }
        }
        //------------------------------------------
    }
}
