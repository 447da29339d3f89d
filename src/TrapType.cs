/// <summary>
/// Byte-sized trap placements: three single positions first, then two paired with the center.
/// </summary>
public enum TrapType : byte
{
	LeftTrap,
	CenterTrap,
	RightTrap,
	LeftAndCenter,
	RightAndCenter
}
