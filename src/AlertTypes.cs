/// <summary>
/// Byte-sized alert kinds, from in-app purchase results to score posting and login failures.
/// </summary>
public enum AlertTypes : byte
{
	InAppSucceeded,
	InAppFailed,
	InAppCanceled,
	TwitterLoginFailed,
	FacebookLoginFailed,
	PostScoreToFacebook,
	PostScoreToTwitter,
	ReclaimInApp,
	CoinDoubler
}
