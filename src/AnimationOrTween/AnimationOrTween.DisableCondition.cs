using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Specify the conditions under which an object will be disabled. If the animation doesn't match any of the listed conditions, the object is left enabled.
	/// </summary>
	
	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction's signs, Reverse -1 and Forward 1, with zero meaning neither.
		/// </summary>
		DisableAfterReverse = -1, // Disable the object if the animation resets (goes back to the starting point after playing in reverse)
		DoNotDisable = 0, // Don't disable the object
		DisableAfterForward = 1, // Disable the object if the animation plays all the way through forward
	}
}
