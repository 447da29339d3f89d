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
	None,
	// The head comes off at the neck joint (joint 0), so Head names the same value as Neck.
	Head = Neck
}

/// <summary>
/// The breakable a sword swing may slow time for and copy to its enemy: only the head, which is the
/// one breakable type DeathBase beheads.
/// </summary>
public static class BreakableType
{
	public const BreakableTypes OwnSelf = BreakableTypes.Head;
}
