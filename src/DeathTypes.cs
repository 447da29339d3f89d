/// <summary>
/// Byte-sized causes of death; None is zero, so it is the unset default.
/// </summary>
public enum DeathTypes : byte
{
	None,
	BySword,
	ByAxe,
	ByBow,
	ByFire,
	ByTrap,
	ByFireMass,
	ByBurningHorseman,
	Explosion
}
