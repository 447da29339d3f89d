using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation direction tells the animation which direction to play: forward, reverse, or by toggling based on last value.
	/// </summary>
	
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }
}
