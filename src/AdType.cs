/// <summary>
/// Four ad formats stored as bytes, numbered 0 to 3 in listed order.
/// </summary>
public enum AdType : byte
{
	Banner,
	Incentivized,
	Interstitial,
	Video
}
