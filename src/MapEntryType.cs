public enum MapEntryType : byte
{
	/// <summary>
	/// Empty is zero, so a freshly allocated map array is all Empty.
	/// </summary>
	Empty,
	Enemy,
	Fireball,
	Trap,
	Obstacle,
	None = Empty
}

/// <summary>
/// Int forms of the road map slot values (EnemyBase.m_RoadMap is an int array): OPEN is an empty
/// slot, FULL one held by an enemy; other values are hazards.
/// </summary>
public static class RoadMap
{
	public const int OPEN = (int)MapEntryType.Empty, FULL = (int)MapEntryType.Enemy;
}
