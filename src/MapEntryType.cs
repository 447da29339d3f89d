public enum MapEntryType : byte
{
	/// <summary>
	/// Empty is zero, so a freshly allocated map array is all Empty.
	/// </summary>
	Empty,
	Enemy,
	Fireball,
	Trap,
	Obstacle
}
