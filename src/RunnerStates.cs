/// <summary>
/// Byte-sized runner actions; Idle is zero, so it is the default state.
/// </summary>
public enum RunnerStates : byte
{
	Idle,
	DrawLeft,
	DrawRight,
	AttackLeft,
	AttackRight,
	AttackBow,
	UseSpell,
	ChangeWeapon,
    DamageTaken
}
