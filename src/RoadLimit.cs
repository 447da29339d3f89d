/// <summary>
/// Byte-sized road edge, Left or Right, with None as the zero default.
/// </summary>
public enum RoadLimit : byte
{
	None,
	Left,
	Right
}
