/*
 * Swaps the animated rider and horse for ragdoll copies posed like them, and puts the ragdolls
 * back afterwards. Start caches each ragdoll root's local position and the Start-time local pose
 * of every node under the two root nodes; CloseRagdolls hides both ragdolls and restores those
 * cached poses. OpenRiderRagdoll hides the animated armor, shows the selected rider type, copies
 * the animated pose node by node, reparents weapons and replays fires that were playing on the
 * runner. OpenHorseRagdoll does the same for the horse and its armor. Start must run before any
 * other method, because it fills the arrays they read.
 */
using UnityEngine;

public class RiderRagdoll : MonoBehaviour
{
    public GameObject m_RiderRagdollGO;
    Vector3 _RiderRagdollGOLocalPosition;
    public Transform m_RiderRootNode;
    public Transform[] m_RiderRagdollNodes;
    Vector3[] m_RiderDefaultPosePositions;
    Quaternion[] m_RiderDefaultPoseRotations;
    public Rigidbody[] m_RiderAllRB;
    public Transform m_BowNode;
    public Transform m_SwordNode;
    public Transform m_HandNode;
    public Transform m_FurTransform;

    public ParticleSystem[] m_SmallFires;
    bool[] _ActiveFires;

    public GameObject[] m_RiderTypes;

    public GameObject m_HorseRagdollGO;
    Vector3 _HorseRagdollGOLocalPosition;
    public Transform m_HorseRootNode;
    public Transform[] m_HorseRagdollNodes;
    Vector3[] m_HorseDefaultPosePositions;
    Quaternion[] m_HorseDefaultPoseRotations;

    public GameObject[] m_HorseArmorTypes;

    public GameObject[] m_TailGO;

    public void Start()
    {
        // Sized for six fires; CheckFires and SetFires index it with the runner's fire count, so
        // that count must not exceed six.
        _ActiveFires = new bool[6];
        _RiderRagdollGOLocalPosition = m_RiderRagdollGO.transform.localPosition;
        _HorseRagdollGOLocalPosition = m_HorseRagdollGO.transform.localPosition;

        // Passing true includes inactive children, and the result also contains the root itself;
        // these nodes are later paired by index with the animated nodes, so both hierarchies must
        // match in count and order.
        m_RiderRagdollNodes = m_RiderRootNode.GetComponentsInChildren<Transform>(true);
        m_RiderAllRB = m_RiderRootNode.GetComponentsInChildren<Rigidbody>(true);

        m_HorseRagdollNodes = m_HorseRootNode.GetComponentsInChildren<Transform>(true);

        // Must follow the node lookups above, since it sizes its arrays from them.
        GetDefaultPoses();
    }

    void GetDefaultPoses()
    {
        // Positions and rotations go into parallel arrays sharing the node index, so a reset can
        // restore node i from entry i.
        m_RiderDefaultPosePositions = new Vector3[m_RiderRagdollNodes.Length];

        for (int i = 0; i < m_RiderRagdollNodes.Length; i++)
        {
            m_RiderDefaultPosePositions[i] = m_RiderRagdollNodes[i].localPosition;
        }

        m_RiderDefaultPoseRotations = new Quaternion[m_RiderRagdollNodes.Length];

        for (int i = 0; i < m_RiderRagdollNodes.Length; i++)
        {
            m_RiderDefaultPoseRotations[i] = m_RiderRagdollNodes[i].localRotation;
        }

        m_HorseDefaultPosePositions = new Vector3[m_HorseRagdollNodes.Length];

        for (int i = 0; i < m_HorseRagdollNodes.Length; i++)
        {
            m_HorseDefaultPosePositions[i] = m_HorseRagdollNodes[i].localPosition;
        }

        m_HorseDefaultPoseRotations = new Quaternion[m_HorseRagdollNodes.Length];

        for (int i = 0; i < m_HorseRagdollNodes.Length; i++)
        {
            m_HorseDefaultPoseRotations[i] = m_HorseRagdollNodes[i].localRotation;
        }
    }

    public void CloseRagdolls()
    {
        m_RiderRagdollGO.SetActive(false);
        // Each ragdoll's pose is reset after it is hidden, so the next open starts from the
        // Start-time pose.
        RiderPoseReset();
        m_HorseRagdollGO.SetActive(false);
        HorseArmorPoseReset();
    }

    public void Clear()
    {
        // Index 0 is always kept; for the horse loop below there is no such exception. Example:
        // with four rider types and selected armor type 2, entries 1 and 3 are destroyed and
        // entries 0 and 2 remain.
        for (int i = 0; i < m_RiderTypes.Length; i++)
        {
            if (i != 0)
            {
                if ((GlobalVariables.ArmorTypes)GlobalVariables.m_SelectedArmorData.m_ArmorType != (GlobalVariables.ArmorTypes)i)
                {
                    Destroy(m_RiderTypes[i]);
                }
            }
        }
        for (int i = 0; i < m_HorseArmorTypes.Length; i++)
        {
            if ((GlobalVariables.ArmorTypes)GlobalVariables.m_SelectedHorseArmorData.m_ArmorType != (GlobalVariables.ArmorTypes)i)
            {
                Destroy(m_HorseArmorTypes[i]);
            }
        }
    }

    public void OpenRiderRagdoll()
    {
        // Must run before RiderActivate, which stops and clears the ragdoll's own fires; SetFires
        // then restarts only the ones recorded here.
        CheckFires();

        RiderActivate();
        SetRiderRagdollNodesToPlayerNodes();

        SetWeapons();
        SetFires();
    }

    void RiderPoseReset()
    {
        m_RiderRagdollGO.transform.localPosition = _RiderRagdollGOLocalPosition;
        for (int i = 0; i < m_RiderRagdollNodes.Length; i++)
        {
            m_RiderRagdollNodes[i].localPosition = m_RiderDefaultPosePositions[i];
            m_RiderRagdollNodes[i].localRotation = m_RiderDefaultPoseRotations[i];
        }
    }

    void RiderActivate()
    {
        // Hides the animated armor model so only the ragdoll stays visible.
        GlobalVariables.m_ItemSelection.m_CreatedArmor.gameObject.SetActive(false);

        foreach (GameObject _tempRiderTypes in m_RiderTypes)
        {
            // Skips entries that compare equal to null, such as variants destroyed by Clear.
            if (_tempRiderTypes == null)
                continue;
            _tempRiderTypes.SetActive(false);
        }

        foreach (ParticleSystem item in m_SmallFires)
        {
            item.Stop();
            item.Clear();
        }

        m_RiderRagdollGO.SetActive(true);
        // The armor type is used as an array index, so it must be in range and point at an entry
        // Clear did not destroy.
        m_RiderTypes[(int)GlobalVariables.m_SelectedArmorData.m_ArmorType].SetActive(true);

    }

    void SetRiderRagdollNodesToPlayerNodes()
    {
        for (int i = 0; i < m_RiderRagdollNodes.Length; i++)
        {
            // World position and rotation are copied, so the ragdoll lands exactly where the
            // animated rider is; the horse version copies local values instead.
            m_RiderRagdollNodes[i].position = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RagdollNodes[i].position;
            m_RiderRagdollNodes[i].rotation = GlobalVariables.m_ItemSelection.m_RiderAnimationSetup.m_RagdollNodes[i].rotation;
        }
    }

    void SetWeapons()
    {
        // Three separate checks; a weapon type other than Sword, Axe or Bow reparents nothing.
        // With Bow, the bow goes to the hand and the melee weapon to the sword node, an axe if the
        // melee type is Axe and otherwise the sword.
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Sword)
        {
            GlobalVariables.m_ItemSelection.m_CreatedSword.parent = m_HandNode;
            GlobalVariables.m_ItemSelection.m_CreatedBow.parent = m_BowNode;
        }

        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Axe)
        {
            GlobalVariables.m_ItemSelection.m_CreatedAxe.parent = m_HandNode;
            GlobalVariables.m_ItemSelection.m_CreatedBow.parent = m_BowNode;
        }

        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Bow)
        {
            GlobalVariables.m_ItemSelection.m_CreatedBow.parent = m_HandNode;
            if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Axe)
            {
                GlobalVariables.m_ItemSelection.m_CreatedAxe.parent = m_SwordNode;
            }
            else
            {
                GlobalVariables.m_ItemSelection.m_CreatedSword.parent = m_SwordNode;
            }
        }

        if (GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing == true)
        {
            m_FurTransform.gameObject.SetActive(true);
        }
        else
        {
            m_FurTransform.gameObject.SetActive(false);
        }
    }

    void CheckFires()
    {
        // Every index up to the runner's fire count is overwritten with true or false, so results
        // from an earlier open are replaced.
        for (int i = 0; i < GlobalVariables.m_Runner.m_SmallFires.Length; i++)
        {
            if (GlobalVariables.m_Runner.m_SmallFires[i].isPlaying)
            {
                _ActiveFires[i] = true;
            }
            else
            {
                _ActiveFires[i] = false;
            }
        }
    }

    void SetFires()
    {
        // Runner fire i maps to ragdoll fire i, so m_SmallFires needs at least as many entries as
        // the runner has.
        for (int i = 0; i < GlobalVariables.m_Runner.m_SmallFires.Length; i++)
        {
            if (_ActiveFires[i])
            {
                m_SmallFires[i].Play();
            }
        }
    }

    public void OpenHorseRagdoll()
    {
        HorseArmorActivate();
        SetHorseRagdollNodesToHorseNodes();
    }

    void HorseArmorPoseReset()
    {
        m_HorseRagdollGO.transform.localPosition = _HorseRagdollGOLocalPosition;
        for (int i = 0; i < m_HorseRagdollNodes.Length; i++)
        {
            m_HorseRagdollNodes[i].localPosition = m_HorseDefaultPosePositions[i];
            m_HorseRagdollNodes[i].localRotation = m_HorseDefaultPoseRotations[i];
        }
    }

    void HorseArmorActivate()
    {
        // Hides the animated horse so only the ragdoll horse shows.
        GlobalVariables.m_ItemSelection.m_CreatedHorse.gameObject.SetActive(false);

        foreach (GameObject _tempRiderTypes in m_HorseArmorTypes)
        {
            if (_tempRiderTypes == null)
                continue;
            _tempRiderTypes.SetActive(false);
        }

        m_HorseRagdollGO.SetActive(true);
        // Same index rule as the rider: the horse armor type must name an entry in range that
        // Clear kept.
        m_HorseArmorTypes[(int)GlobalVariables.m_SelectedHorseArmorData.m_ArmorType].SetActive(true);

        // Unlike the armor loop above, these entries have no null check.
        foreach (GameObject _TailGO in m_TailGO)
        {
            _TailGO.SetActive(true);
        }

    }

    void SetHorseRagdollNodesToHorseNodes()
    {
        for (int i = 0; i < m_HorseRagdollNodes.Length; i++)
        {
            // Local values are copied, which only gives a matching pose if each ragdoll node's
            // parent matches the animated node's parent.
            m_HorseRagdollNodes[i].localPosition = GlobalVariables.m_ItemSelection.m_RiderHorse.m_RagdollNodes[i].localPosition;
            m_HorseRagdollNodes[i].localRotation = GlobalVariables.m_ItemSelection.m_RiderHorse.m_RagdollNodes[i].localRotation;
        }
    }
}
