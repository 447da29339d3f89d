// Stand-in for the Heyzap ads SDK's HeyzapAds (start-up); only what src/ calls. No network.
using UnityEngine;

public class HeyzapAds : MonoBehaviour
{
	public const int FLAG_NO_OPTIONS = 0;

	internal const string DefaultTag = "default";

	internal static bool s_Started;

	// The SDK fetches interstitials by itself once started, so they are available from here on.
	public static void start(string publisherId, int options)
	{
		s_Started = true;
		HZInterstitialAd.AutoFetch();
	}
}
