/// <summary>
/// Byte-sized speed modes; Default is zero, so it is the value when unset.
/// </summary>
public enum SpeedSet : byte
{
    Default,
	RoadLimit,
	TurnBack,
	Charge,
	Flee
}
