/// <summary>
/// Three byte-sized tile themes, numbered 0 to 2 in listed order.
/// </summary>
public enum TileThemeTypes : byte
{
	Forest,
	Cliff,
	Village
}
