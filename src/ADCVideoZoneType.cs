/// <summary>
/// Video zone kinds for ADCVideoZone; None is zero, so it is the unset default.
/// </summary>
public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}
