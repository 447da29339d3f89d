/*
 * Colours the mission markers on the map and turns single-finger taps into mission selection.
 * Mission components add themselves to the shared HashSet, and on the first Update Initialize
 * assigns each marker a material and centres MapCamera on the current mission. For each finger id,
 * the per-frame squared movement is summed, and a touch that ends under m_TouchThreshold counts as
 * a tap. A raycast then finds the Mission, which is passed on unless the start UI is open.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionSelect : MonoBehaviour 
{
    public static MissionSelect Instance;
    public HashSet<Mission> m_Missions;
    public Material m_CompletedMissionMaterial;
    public Material m_CurrentMissionMaterial;
    public Material m_LockedMissionMaterial;

    /// <summary>
    /// Running sum of squared per-frame pixel deltas, by finger id.
    /// </summary>
    private Dictionary<int, float> m_TouchMoves;
    private float m_TouchThreshold;
    private Camera m_Camera;

    public MissionSelection m_MissionSelection;

    public GameObject m_MissionStartUIGO;
    private bool m_CreateMap = true;

    private void Awake()
    {
        Instance = this;
        m_Missions = new HashSet<Mission>();
    }

    private void Start()
    {
        m_TouchMoves = new Dictionary<int, float>();
        // Scales with the screen area, in squared pixels. Example: at 1920 × 1080 it is 0.00001 ×
        // 2073600 ≈ 20.7.
        m_TouchThreshold = 0.00001f * Screen.height * Screen.width;
        m_Camera = transform.GetChild(0).camera;
    }

    private void Update()
    {
        // This happens in Update, not Start, so that Missions, which register in their own Start,
        // are in the set. With no saved key, GetInt gives 0, so mission 1 is current.
        if (m_CreateMap)
        {
            m_CreateMap = false;
            Instance.Initialize(PlayerPrefs.GetInt(MissionManager.m_LastMissionKey) + 1);
        }

        int touchcount = Input.touchCount;

        if (touchcount == 1)
        {
            for (int i = 0; i < touchcount; i++)
            {
                Touch touch = Input.touches[i];
                if (touch.phase == TouchPhase.Began)
                {
                    // Remove before Add because Dictionary.Add throws on an existing key.
                    m_TouchMoves.Remove(touch.fingerId);
                    m_TouchMoves.Add(touch.fingerId, touch.deltaPosition.sqrMagnitude);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    float prevDeltaPos;
                    if (m_TouchMoves.TryGetValue(touch.fingerId, out prevDeltaPos))
                    {
                        prevDeltaPos += touch.deltaPosition.sqrMagnitude;
                        m_TouchMoves.Remove(touch.fingerId);
                        m_TouchMoves.Add(touch.fingerId, prevDeltaPos);
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    float dummy;
                    if (m_TouchMoves.TryGetValue(touch.fingerId, out dummy))
                    {
                        // Example against 20.7: three frames of 2-pixel moves sum to 12, which is
                        // a tap; one 5-pixel move (25) is not.
                        if ((touch.deltaPosition.sqrMagnitude + dummy) < m_TouchThreshold)
                        {
                            Ray tempRay = m_Camera.ScreenPointToRay(touch.position);
                            RaycastHit tempRayHit;
                            if (Physics.Raycast(tempRay, out tempRayHit))
                            {
                                Mission hitMission = tempRayHit.transform.GetComponent<Mission>();
                                if (hitMission != null)
                                {
                                    SelectMission(hitMission);
                                }
                            }
                        }
                    }
                    // The entry is removed whether or not the touch was a tap.
                    m_TouchMoves.Remove(touch.fingerId);
                }
            }
        }
        else if (touchcount > 1)
        {
            // A second finger clears all sums, so the fingers of a pinch are not later taken as
            // taps.
            m_TouchMoves.Clear();
        }
    }

    /// <summary>
    /// Visualizing Map
    /// </summary>
    /// <param name="currentMissionNo">Current Mission No to initialize material states</param>
    public void Initialize(int currentMissionNo)
    {
        foreach (Mission mission in m_Missions)
        {
            if (mission.m_MissionNo > currentMissionNo)
            {
                // Missions above the current number are locked, those below are completed, and the
                // one equal to it is current and centres the camera.
                mission.m_Transform.GetComponent<MeshRenderer>().sharedMaterial = m_LockedMissionMaterial;
            }
            else if (mission.m_MissionNo < currentMissionNo)
            {
                mission.m_Transform.GetComponent<MeshRenderer>().sharedMaterial = m_CompletedMissionMaterial;
            }
            else
            {
                mission.m_Transform.GetComponent<MeshRenderer>().sharedMaterial = m_CurrentMissionMaterial;
                MapCamera.Instance.RelocateCamera(mission.m_Transform.position);
            }
        }
    }

    /// <summary>
    /// Selecting Mission on Tap
    /// </summary>
    /// <param name="mission">Tapped Mission</param>
    private void SelectMission(Mission mission)
    {
        // Taps are ignored while the mission start UI is open.
        if (m_MissionStartUIGO.activeSelf)
        {
            return;
        }

        MissionManager.m_SelectedMissionIndex = mission.m_MissionNo;
        m_MissionSelection.SelecMission();
    }
}
