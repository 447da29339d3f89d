/*
 * Pans, pinch-zooms and glides a map camera from touches. The root transform moves on the y = 0
 * ground plane, and its first child holds the camera at a local height that is the zoom. Each
 * height change recomputes a soft pan area and a hard pan area by insetting the limits by the
 * visible half-extents. Update chooses between a one-finger drag, a two-finger pan with zoom, and,
 * with no touches, a glide and pull-back. CheckLimits leaves a damping divisor in m_LimitDistance,
 * and MoveCamera leaves in m_AverageDeltaPos the motion that SlideCamera later glides on.
 */
using UnityEngine;

public class MapCamera : MonoBehaviour 
{
    public static MapCamera Instance;
    private float m_MinZoom = 100f;

    /// <summary>
    /// True while there is no glide to play. A touch starting or holding sets it, and so does a
    /// glide that has faded; MoveCamera clears it.
    /// </summary>
    private bool m_DontSlide = true;
    /// <summary>
    /// Smallest width or depth, in world units, that a pan area may shrink to; a narrower range is
    /// widened evenly about its midpoint.
    /// </summary>
    private float m_MinMoveArea = 1.0f;

    public GameObject m_MissionStartUIGO;
    public Vector2 m_LimitTopRight;
    public Vector2 m_LimitBottomLeft;
    /// <summary>
    /// After the inset, CheckHardLimits snaps the pivot inside these, while the soft limits above
    /// can be overshot and are eased back.
    /// </summary>
    public Vector2 m_HardLimitTopRight;
    public Vector2 m_HardLimitBottomLeft;
    private Transform m_MoveTransform;
    private Transform m_ZoomTransform;

    private Camera m_Camera;
	
    //Touch related Variables
    private Plane m_RayCastPlane;
    private Vector2 m_MidScreenPos;
    private float m_MaxZoom;
    private Vector3 m_DefaultPosition; //Unused
    private Vector3 m_MovePreviousPos;
    private Vector3 m_DeltaPos;
    private Vector3 m_AverageDeltaPos;
    private Vector3 m_SlideDeltaPos;
    private Vector3 m_ZoomInitialPos0;
    private Vector3 m_ZoomInitialPos1;
    /// <summary>
    /// Finger ids of the current gesture. m_TouchId0 is set to -1 when a two-finger gesture ends,
    /// so the next frame's id differs from it and the anchors are captured again.
    /// </summary>
    private int m_TouchId0;
    private int m_TouchId1;
    /// <summary>
    /// True when touch 0 drove the last zoom step, false for touch 1.
    /// </summary>
    private bool m_FirstTouchZoom;

    /// <summary>
    /// After CheckLimits this holds a damping divisor from 1 to 100, the same on both axes, instead
    /// of a distance.
    /// </summary>
    private Vector2 m_LimitDistance;
    private float m_LimitsTreshold = 1.0f;
    /// <summary>
    /// Added to the overshoot in CheckLimits, so the pull-back starts near this speed even at the
    /// boundary.
    /// </summary>
    private float m_LimitsBoost = 20.0f;
    private Vector2 m_MoveReducerMin = Vector2.one;
    private Vector2 m_MoveReducerMax = Vector2.one * 100;
    /// <summary>
    /// Squared push at which the divisor reaches 100; m_DistSqrMin is never assigned, so the range
    /// starts at 0.
    /// </summary>
    private float m_DistSqrMax = 40000;
    private float m_DistSqrMin;

    private float m_TanVerticalFOV, m_TanHorizontalFOV;
    private Vector2 m_BaseLengths;
    private Vector2 m_ReducedBottomLeft, m_ReducedTopRight;
    private Vector2 m_ReducedDifference;
    private Vector2 m_ReducedHardBottomLeft, m_ReducedHardTopRight;
    
    private void Awake()
    {
        m_MoveTransform = transform;
        m_ZoomTransform = transform.GetChild(0);
        m_Camera = m_ZoomTransform.camera;
        m_RayCastPlane = new Plane(Vector3.up, Vector3.zero);
        m_MidScreenPos = new Vector2(m_Camera.pixelWidth, m_Camera.pixelHeight);
        m_MidScreenPos *= 0.5f;
        m_TanVerticalFOV = Mathf.Tan(m_Camera.fieldOfView * Mathf.Deg2Rad * 0.5f); //Half Angle
        // Half-width over distance equals aspect times half-height over distance, so this is the
        // tangent of the horizontal half-angle.
        m_TanHorizontalFOV = m_TanVerticalFOV * m_Camera.aspect;
        Instance = this;
    }

    private void Start()
    {
        // Max height is 80% of the height at which either half-extent reaches the top-right limit
        // less the threshold. Example: top-right (50, 30), threshold 1, tan 0.577 vertically,
        // aspect 1.5 so 0.866 horizontally: min(29/0.577, 49/0.866) = min(50.2, 56.6) = 50.2, then
        // 40.2; min zoom is 16.1 and the start height 24.1.
        m_MaxZoom = Mathf.Min(
            (m_LimitTopRight.y - m_LimitsTreshold) / m_TanVerticalFOV, 
            (m_LimitTopRight.x - m_LimitsTreshold) / m_TanHorizontalFOV) * 0.8f;
        m_MinZoom = m_MaxZoom * 0.4f;
        m_ZoomTransform.localPosition = new Vector3(0, m_MaxZoom * 0.6f, 0);
        CalculateMoveArea();
    }

    /// <summary>
    /// Relocating camera to another position
    /// </summary>
    /// <param name="position">Target Position</param>
    public void RelocateCamera(Vector3 position)
    {
        // Each axis is clamped to the soft area inset by m_LimitsTreshold; exactly at that inset,
        // CheckLimits' strict test does not fire, so it doesn't start a pull-back.
        position.y = 0;
        m_MoveTransform.position = position;

        if (m_MoveTransform.position.x < m_ReducedBottomLeft.x + m_LimitsTreshold)
        {
            m_MoveTransform.position = new Vector3(m_ReducedBottomLeft.x + m_LimitsTreshold, 0, m_MoveTransform.position.z);
        }
        else if (m_MoveTransform.position.x > m_ReducedTopRight.x - m_LimitsTreshold)
        {
            m_MoveTransform.position = new Vector3(m_ReducedTopRight.x - m_LimitsTreshold, 0, m_MoveTransform.position.z);
        }

        if (m_MoveTransform.position.z < m_ReducedBottomLeft.y + m_LimitsTreshold)
        {
            m_MoveTransform.position = new Vector3(m_MoveTransform.position.x, 0, m_ReducedBottomLeft.y + m_LimitsTreshold);
        }
        else if (m_MoveTransform.position.z > m_ReducedTopRight.y - m_LimitsTreshold)
        {
            m_MoveTransform.position = new Vector3(m_MoveTransform.position.x, 0, m_ReducedTopRight.y - m_LimitsTreshold);
        }
    }

    /// <summary>
    /// For offset between limits and edges
    /// </summary>
    private void CalculateMoveArea()
    {
        // Height times the half-angle tangents gives how far the view reaches on each side of the
        // pivot; insetting the limits by this keeps the visible edge inside them.
        m_BaseLengths.x = m_ZoomTransform.localPosition.y * m_TanHorizontalFOV;
        m_BaseLengths.y = m_ZoomTransform.localPosition.y * m_TanVerticalFOV;

        m_ReducedBottomLeft = m_LimitBottomLeft + m_BaseLengths;
        m_ReducedTopRight = m_LimitTopRight - m_BaseLengths;
        m_ReducedDifference = m_ReducedTopRight - m_ReducedBottomLeft;

        // Example: limits -10 to 10 with a reach of 10.2 give 0.2 to -0.2, a width of -0.4. (1 +
        // 0.4) × 0.5 = 0.7 widens that to -0.5..0.5, exactly m_MinMoveArea.
        if (m_ReducedDifference.x < m_MinMoveArea)
        {
            m_ReducedDifference.x = (m_MinMoveArea - m_ReducedDifference.x) * 0.5f;
            m_ReducedBottomLeft.x -= m_ReducedDifference.x;
            m_ReducedTopRight.x += m_ReducedDifference.x;
        }
        if (m_ReducedDifference.y < m_MinMoveArea)
        {
            m_ReducedDifference.y = (m_MinMoveArea - m_ReducedDifference.y) * 0.5f;
            m_ReducedBottomLeft.y -= m_ReducedDifference.y;
            m_ReducedTopRight.y += m_ReducedDifference.y;
        }

        // The hard area is inset and widened the same way, with m_ReducedDifference reused as
        // scratch.
        m_ReducedHardBottomLeft = m_HardLimitBottomLeft + m_BaseLengths;
        m_ReducedHardTopRight = m_HardLimitTopRight - m_BaseLengths;
        m_ReducedDifference = m_ReducedHardTopRight - m_ReducedHardBottomLeft;

        if (m_ReducedDifference.x < m_MinMoveArea)
        {
            m_ReducedDifference.x = (m_MinMoveArea - m_ReducedDifference.x) * 0.5f;
            m_ReducedHardBottomLeft.x -= m_ReducedDifference.x;
            m_ReducedHardTopRight.x += m_ReducedDifference.x;
        }
        if (m_ReducedDifference.y < m_MinMoveArea)
        {
            m_ReducedDifference.y = (m_MinMoveArea - m_ReducedDifference.y) * 0.5f;
            m_ReducedHardBottomLeft.y -= m_ReducedDifference.y;
            m_ReducedHardTopRight.y += m_ReducedDifference.y;
        }
    }

    private void Update()
    {
        // While the mission start UI is open, touches are ignored and there is no glide or
        // pull-back.
        if (m_MissionStartUIGO.activeSelf)
        {
            return;
        }

        if (Input.touchCount == 0)
        {
            CheckLimits();

            if (!m_DontSlide)
            {
                SlideCamera();
            }
            return;
        }
        else if (Input.touchCount >= 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended)
            {
                CheckLimits();
                m_TouchId0 = -1;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began || m_TouchId0 != Input.GetTouch(0).fingerId || m_TouchId1 != Input.GetTouch(1).fingerId)
            {
                // A new touch, or a changed finger pair, re-anchors the zoom to each finger's
                // ground point and the pan to their midpoint, without moving this frame.
                CheckLimits();
                m_ZoomInitialPos0 = GetWorldPos(Input.GetTouch(0).position);
                m_ZoomInitialPos1 = GetWorldPos(Input.GetTouch(1).position);
                m_MovePreviousPos = GetWorldPos((Input.GetTouch(0).position+Input.GetTouch(1).position)*0.5f);
                m_TouchId0 = Input.GetTouch(0).fingerId;
                m_TouchId1 = Input.GetTouch(1).fingerId;
                return;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                // The finger farther from the screen centre drives the zoom. Its ray makes the
                // larger angle with the view axis, and ZoomCamera divides by that angle's tangent.
                MoveCamera((Input.GetTouch(0).position + Input.GetTouch(1).position) * 0.5f);

                if (Vector2.SqrMagnitude(Input.GetTouch(0).position - m_MidScreenPos) >= Vector2.SqrMagnitude(Input.GetTouch(1).position - m_MidScreenPos))
                {
                    // The anchor is captured again only when the driving finger switches, so one
                    // ground point stays under it for the whole pinch.
                    if (!m_FirstTouchZoom)
                    {
                        m_ZoomInitialPos0 = GetWorldPos(Input.GetTouch(0).position);
                    }
                    m_FirstTouchZoom = true;
                    ZoomCamera(Input.GetTouch(0).position, m_ZoomInitialPos0);
                }
                else
                {
                    if (m_FirstTouchZoom)
                    {
                        m_ZoomInitialPos1 = GetWorldPos(Input.GetTouch(1).position);
                    }
                    m_FirstTouchZoom = false;
                    ZoomCamera(Input.GetTouch(1).position, m_ZoomInitialPos1);
                }
                return;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                // Both fingers resting cancels the glide.
                if (Input.GetTouch(1).phase == TouchPhase.Stationary)
                {
                    CheckLimits();
                    m_DontSlide = true;
                }
                return;
            }
        }
        else
        {
            // CheckLimits also runs on each single-touch frame, so the pull-back goes on during a
            // drag; a new or resting finger re-anchors and cancels the glide.
            CheckLimits();
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Stationary || m_TouchId0 != Input.GetTouch(0).fingerId)
            {
                m_MovePreviousPos = GetWorldPos(Input.GetTouch(0).position);
                m_TouchId0 = Input.GetTouch(0).fingerId;
                m_DontSlide = true;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                MoveCamera(Input.GetTouch(0).position);
            }
        }
    }

    /// <summary>
    /// Predictive Limit Checker
    /// </summary>
    private void CheckLimits()
    {
        m_LimitDistance *= 0;

        if (m_MoveTransform.position.x - m_ReducedBottomLeft.x < m_LimitsTreshold)
        {
            // The push speed is the overshoot plus m_LimitsBoost per second. Example: x = left +
            // 0.5 gives |0.5 - 20| = 19.5, and x = left - 5 gives 25.
            m_LimitDistance.x = Mathf.Abs(m_MoveTransform.position.x - m_LimitsBoost - m_ReducedBottomLeft.x);
            m_MoveTransform.Translate(m_LimitDistance.x * Time.deltaTime * Vector3.right); //Camera has 0 rotation, no need to calculate return distance
        }
        if (m_MoveTransform.position.x - m_ReducedTopRight.x > -m_LimitsTreshold)
        {
            m_LimitDistance.x = m_MoveTransform.position.x + m_LimitsBoost - m_ReducedTopRight.x;
            m_MoveTransform.Translate(m_LimitDistance.x * Time.deltaTime * Vector3.left);
        }

        if (m_MoveTransform.position.z - m_ReducedBottomLeft.y < m_LimitsTreshold)
        {
            m_LimitDistance.y = Mathf.Abs(m_MoveTransform.position.z - m_LimitsBoost - m_ReducedBottomLeft.y);
            m_MoveTransform.Translate(m_LimitDistance.y * Time.deltaTime * Vector3.forward); //Camera has 0 rotation, no need to calculate return distance
        }
        if (m_MoveTransform.position.z - m_ReducedTopRight.y > -m_LimitsTreshold)
        {
            m_LimitDistance.y = m_MoveTransform.position.z + m_LimitsBoost - m_ReducedTopRight.y;
            m_MoveTransform.Translate(m_LimitDistance.y * Time.deltaTime * Vector3.back);
        }

        // Turns the push into a divisor, Lerp(1, 100, InverseLerp(0, 40000, d²)), with t clamped.
        // Example: an x push of 25 and no z push gives 625/40000 = 0.0156, then 1 + 99 × 0.0156 ≈
        // 2.55 on both axes; no push gives 1.
        m_LimitDistance = Vector2.Lerp(m_MoveReducerMin, m_MoveReducerMax, Mathf.InverseLerp(m_DistSqrMin, m_DistSqrMax, m_LimitDistance.sqrMagnitude));
    }

    /// <summary>
    /// Teleport Check to keep camera in the area when Zooming occurs
    /// </summary>
    private void CheckHardLimits()
    {
        // Called only from MoveCamera; snaps with no threshold and no easing.
        if (m_MoveTransform.position.x < m_ReducedHardBottomLeft.x)
        {
            m_MoveTransform.position = new Vector3(m_ReducedHardBottomLeft.x, 0, m_MoveTransform.position.z);
        }
        else if (m_MoveTransform.position.x > m_ReducedHardTopRight.x)
        {
            m_MoveTransform.position = new Vector3(m_ReducedHardTopRight.x, 0, m_MoveTransform.position.z);
        }

        if (m_MoveTransform.position.z < m_ReducedHardBottomLeft.y)
        {
            m_MoveTransform.position = new Vector3(m_MoveTransform.position.x, 0, m_ReducedHardBottomLeft.y);
        }
        else if (m_MoveTransform.position.z > m_ReducedHardTopRight.y)
        {
            m_MoveTransform.position = new Vector3(m_MoveTransform.position.x, 0, m_ReducedHardTopRight.y);
        }
    }

    /// <summary>
    /// Returns the intersection point of given screenpos and Map's plane
    /// </summary>
    /// <param name="screenPos"></param>
    /// <returns></returns>
    public Vector3 GetWorldPos(Vector2 screenPos)
    {
        float rayDist;
        // All pan and zoom anchors are these points where the ray meets the y = 0 plane.
        Ray ray = m_Camera.ScreenPointToRay(screenPos);
        m_RayCastPlane.Raycast(ray, out rayDist);
        return ray.GetPoint(rayDist);
    }

    private void MoveCamera(Vector2 screenPos)
    {
        // The previous ground point minus the current one: moving the pivot by it brings the
        // grabbed point back under the finger. Moves outward past the soft area are divided by the
        // CheckLimits divisor.
        m_DeltaPos = m_MovePreviousPos - GetWorldPos (screenPos);

        //Extra decreasing of delta position between boundaries when limits exist
        if ((m_MoveTransform.position.x < m_ReducedBottomLeft.x && m_DeltaPos.x < 0) || (m_MoveTransform.position.x > m_ReducedTopRight.x && m_DeltaPos.x > 0))
        {
            m_DeltaPos.x /= m_LimitDistance.x;
        }
        if ((m_MoveTransform.position.z < m_ReducedBottomLeft.y && m_DeltaPos.z < 0) || (m_MoveTransform.position.z > m_ReducedTopRight.y && m_DeltaPos.z > 0))
        {
            m_DeltaPos.z /= m_LimitDistance.y;
        }
        
        //Insurance against starting of move from static position
        if (m_DontSlide)
        {
            // Seeds the average with half of the first move after rest, so no old motion carries
            // into it.
            m_AverageDeltaPos = m_DeltaPos * 0.5f;
        }
        else //Smoothed average of the recent frames' delta positions
        {
            // The weight of the new delta is 10 × deltaTime, which is about 0.167 at 60 fps.
            m_AverageDeltaPos = (1 - Time.deltaTime*10) * m_AverageDeltaPos + Time.deltaTime * 10 * m_DeltaPos;
        }

        //Updating Camera Position
        m_MoveTransform.position += m_DeltaPos;
        // Read again after the move: without damping it equals the old anchor; with damping the
        // finger has a new point, so the lost distance is not caught up.
        m_MovePreviousPos = GetWorldPos(screenPos);
        m_DontSlide = false;
        CheckHardLimits();
    }

    private void SlideCamera()
    {
        m_SlideDeltaPos = m_AverageDeltaPos;
        //Extra decreasing of delta position between boundaries when limits exist
        if ((m_MoveTransform.position.x < m_ReducedBottomLeft.x && m_SlideDeltaPos.x < 0) || (m_MoveTransform.position.x > m_ReducedTopRight.x && m_SlideDeltaPos.x > 0))
        {
            m_SlideDeltaPos.x /= m_LimitDistance.x;
        }
        if ((m_MoveTransform.position.z < m_ReducedBottomLeft.y && m_SlideDeltaPos.z < 0) || (m_MoveTransform.position.z > m_ReducedTopRight.y && m_SlideDeltaPos.z > 0))
        {
            m_SlideDeltaPos.z /= m_LimitDistance.y;
        }
        
        // Uses the same outward damping as MoveCamera, then decays the motion by 10 × deltaTime
        // each frame.
        m_MoveTransform.position += m_SlideDeltaPos;
        m_AverageDeltaPos *= (1 - 10 * Time.deltaTime);
        // Stops at a speed of 0.224 or less. Example at 60 fps: from 1 unit a frame, 0.833^n falls
        // below 0.224 after 9 frames.
        if (m_AverageDeltaPos.sqrMagnitude <= 0.05f)
        {
            m_DontSlide = true;
        }
    }

    /// <summary>
    /// Zooming camera by the pinching touch
    /// </summary>
    /// <param name="screenPos">Touch position on screen</param>
    /// <param name="zoomInitialPos">Terrain's position camera was pointing when zoom action started</param>
    private void ZoomCamera(Vector2 screenPos , Vector3 zoomInitialPos)
    {
        Ray ray = m_Camera.ScreenPointToRay(screenPos);
        Vector3 direction = ray.direction;
        // The clamp keeps Acos defined when rounding pushes the dot product past ±1.
        float angle = Mathf.Acos(Mathf.Clamp(Vector3.Dot(direction, m_ZoomTransform.forward), -1f, 1f));
        // The camera sits above the pivot at height zoom, so the anchor appears at this angle when
        // height = horizontal distance / tan(angle). Example: 10 units at 30° gives 10 / 0.577 ≈
        // 17.3.
        float zoom = Vector3.Distance(m_MoveTransform.position, zoomInitialPos) / Mathf.Tan(angle);

        //Extra Security and blocking unwanted Zoom effect when hits
        if (zoom > m_MaxZoom)
        {
            zoom = m_MaxZoom;
        }
        else if (zoom < m_MinZoom)
        {
            zoom = m_MinZoom;
        }

        m_ZoomTransform.localPosition = new Vector3(0, zoom, 0);
        // The visible half-extents depend on the height, so both pan areas are recomputed.
        CalculateMoveArea();
    }
}
