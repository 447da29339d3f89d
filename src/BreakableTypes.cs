using UnityEngine;

public enum BreakableTypes : byte
{
	/// <summary>
	/// None is last, so it equals 4 rather than the default zero.
	/// </summary>
	Neck,
	LeftArm,
	RightArm,
	Spine,
	None
}
