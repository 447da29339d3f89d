/// <summary>
/// Four byte-sized impact kinds, numbered 0 to 3 in listed order.
/// </summary>
public enum ImpactType : byte
{
	Spear,
	Arrow,
	Trap,
	Axe
}
