public enum EnemySubType : byte
{
	/// <summary>
	/// Infantry is zero, so an unset subtype defaults to it.
	/// </summary>
	Infantry,
	Archer,
	Trapper,
	Horseman,
	HorseArcher,
	Mage,
	HorseWarrior,
	// Count of the subtypes above, for arrays indexed by subtype.
	NumberOfSubsEnemyTypes
}
