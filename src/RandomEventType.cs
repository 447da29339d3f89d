/// <summary>
/// Int forms for GlobalVariables.m_RandomEventType and m_BoostableObjectType (both int fields), as
/// the missions' SetEvent and WarriorGameType name them. The values the menu rolls come from
/// GlobalVariables.RandomEventTypes {Normal, Boost, Reduce} and BoostableReducableObjectTypes
/// {Enemy, Powerup, Damage}; the mission-only events are numbered after those, so SpawnManager2
/// (1 boost, 2 reduce) and WarriorGameType (Enemy, Powerup) leave them alone.
/// </summary>
public static class RandomEventType
{
	public const int HarmedByFire = 3, HarmedByIce = 4;
}

public static class BoostableObjectType
{
	public const int Obstacle = 3, Wall = 4;
}

public static class BoostableObjectTypes
{
	public const int Enemy = (int)GlobalVariables.BoostableReducableObjectTypes.Enemy, Powerup = (int)GlobalVariables.BoostableReducableObjectTypes.Powerup;
}
