/*
 * Spins an image by 5 degrees each frame, so its speed depends on the frame rate; at 60 frames per
 * second that is 300 degrees per second.
 */
using UnityEngine;

public class ProgressIndicator : MonoBehaviour
{
    public Transform m_ImageTransform;

    private void Update()
    {
        m_ImageTransform.Rotate(Vector3.back, 5f);
    }
}
