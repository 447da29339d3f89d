using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Specify the conditions under which an object will be enabled. If the animation doesn't play, the object is left the same as it was.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero leaves the object unchanged, so an unset field does nothing.
		/// </summary>
		DoNothing = 0, // Don't enable the object
		EnableThenPlay = 1, // Enable the object and then play the animation
	}
}
