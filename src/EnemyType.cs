/// <summary>
/// Byte-backed; FootUnit is the zero default for unset fields.
/// </summary>
public enum EnemyType : byte
{
	FootUnit,
	MountedUnit
}
