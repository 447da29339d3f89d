/// <summary>
/// Byte-sized side of the player; None is zero, so it is the unset default.
/// </summary>
public enum PlayerSide : byte
{
	None,
	Left,
	Right
}
