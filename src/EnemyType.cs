/// <summary>
/// Byte-backed; FootUnit is the zero default for unset fields.
/// </summary>
public enum EnemyType : byte
{
	FootUnit,
	MountedUnit,
	// Older names kept by some callers: Normal and Warrior are the foot and mounted units (same values);
	// Monster (giants, beasts) has no enemy in this game.
	Monster,
	Normal = FootUnit,
	Warrior = MountedUnit
}
