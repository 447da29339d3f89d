/*
 * Keeps a static copy of the device's touch, acceleration, gyroscope and orientation readings,
 * which code in the CustomInput namespace can read through CustomInput.Input instead of the
 * engine's Input. CustomInputManager seeds a one-element touch array with a count of zero in
 * Start. Each Update then copies the engine values into the shared static fields, field by field
 * for every touch. Nothing here reads the copies back.
 */
using UnityEngine;


namespace CustomInput
{
    //Copy of the device's touch and sensor input, refreshed every frame
    public static class Input
    {
        public static Gyroscope gyro;
        public static Vector3 acceleration;
        public static DeviceOrientation deviceOrientation;

        public static Touch[] touches;
        public static int touchCount;

        /// <summary>
        /// Indexes the array directly, so an index at or past its length throws; touchCount, not
        /// the array length, says how many entries belong to this frame.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}


public class CustomInputManager : MonoBehaviour 
{
    private void Start()
    {
        // Gives touches[0] a value before any touch arrives, while a touchCount of 0 marks it as
        // not current.
        CustomInput.Input.touches = new CustomInput.Touch[1];
        CustomInput.Input.touches[0] = new CustomInput.Touch();
        CustomInput.Input.touches[0].fingerId = 0;
        CustomInput.Input.touchCount = 0;
        CustomInput.Input.touches[0].tapCount = 1;
    }

    private void Update()
    {
        CustomInput.Input.acceleration = UnityEngine.Input.acceleration;
        CustomInput.Input.gyro = UnityEngine.Input.gyro;
        CustomInput.Input.deviceOrientation = UnityEngine.Input.deviceOrientation;
        CustomInput.Input.touchCount = UnityEngine.Input.touchCount;

        // The array is rebuilt only when touches exist: after the last finger lifts, the previous
        // frame's touches stay in the array and only touchCount reads 0.
        if (UnityEngine.Input.touchCount > 0)
        {
            CustomInput.Input.touches = new CustomInput.Touch[UnityEngine.Input.touchCount];
            for (int i = 0; i < UnityEngine.Input.touchCount; i++)
            {
                CustomInput.Input.touches[i] = new CustomInput.Touch();
                CustomInput.Input.touches[i].fingerId = UnityEngine.Input.GetTouch(i).fingerId;
                CustomInput.Input.touches[i].position = UnityEngine.Input.GetTouch(i).position;
                CustomInput.Input.touches[i].deltaPosition = UnityEngine.Input.GetTouch(i).deltaPosition;
                CustomInput.Input.touches[i].deltaTime = UnityEngine.Input.GetTouch(i).deltaTime;
                CustomInput.Input.touches[i].tapCount = UnityEngine.Input.GetTouch(i).tapCount;
                CustomInput.Input.touches[i].phase = UnityEngine.Input.GetTouch(i).phase;
            }
        }
    }
}
