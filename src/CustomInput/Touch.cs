using UnityEngine;

namespace CustomInput
{
	//
	// Summary:
	//     Describes user touch input on the surface of a mobile device.
	public struct Touch
	{
		//
		// Summary:
		//     The unique index for the touch.
		public int fingerId;
		//
		// Summary:
		//     The position of the touch in screen pixel coordinates.
		public Vector2 position;
		//
		// Summary:
		//     The position delta since last change.
		public Vector2 deltaPosition;
		//
		// Summary:
		//     Time elapsed since last change in seconds.
		public float deltaTime;
		//
		// Summary:
		//     Number of taps. Since the user might tap the screen multiple times in close
		//     succession this count can be used to detect double (triple...) taps.
		public int tapCount;
		//
		// Summary:
		//     Describes the phase of the finger touch.
		public TouchPhase phase;
	}
}
